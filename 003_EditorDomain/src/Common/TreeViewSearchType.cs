namespace Editor.Domain.Common
{
    /// <summary>
    /// Values are set explicitly; Text is 0, so an unset search type means Text.
    /// </summary>
    public enum TreeViewSearchType
        {
        Text = 0,
        OnlineStatus = 1,
        Pause = 2,
        Exist = 3,
        }
}
