namespace Editor.Domain.Config
{
    public static partial class EditorConfig
    {
        /// <summary>1: templates are saved without validation.</summary>
        public static int IgnoreValidate;
    }
}
