using System;
using System.IO;

namespace Editor.Domain.Config
{
    public static partial class EditorConfig
    {
        /// <summary>Folder of the images picked for templates, one sub-folder per account.</summary>
        public static string TemplateImagePath = Path.Combine(AppContext.BaseDirectory, "TemplateImage");
    }
}
