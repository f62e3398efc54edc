/*
 * Binds the shared field-by-field template checks to this model.
 */
using Editor.Domain.EditorDB;

namespace Editor.Bll.Validate.Template
{
    public class SeniorAndroidMultiValidate : TemplateValidate<MSeniorAndroidMulti> { }
}
