namespace Editor.Domain.Config
{
    public static partial class EditorConfig
    {
        /// <summary>How many accounts can be chosen at once (settings page, 1..100).</summary>
        public static int ChosedAccountCount = 10;

        /// <summary>1: the repeat check is skipped; set with IgnoreValidate on the settings page.</summary>
        public static int IgnoreRepeatCheck;
    }

    /// <summary>Upload batch sizes in use.</summary>
    public static class OnlineConfig
    {
        public static Setting.UploadSetting Upload = new Setting.UploadSetting();
    }
}
