/*
 * Defines four distinct search criteria with values 0 to 3, plus alias names that map onto them.
 */
namespace Editor.Domain.Common
{
    public enum TreeViewSearchType
        {
        Text = 0,
        OnlineStatus = 1,
        Pause = 2,
        Exist = 3,
        /// <summary>
        /// Aliases share their target's value, so a switch can hold only one case for each of the
        /// four values.
        /// </summary>
        Key = Text,
        IsContainsText = Text,
        SearchName = Text,
        Name = Text,
        TextFilter = Text,
        Online = OnlineStatus,
        IsOnlineStatus = OnlineStatus,
        SearchStatus = OnlineStatus,
        IsOnline = OnlineStatus,
        IsPause = Pause,
        SearchPause = Pause,
        UseIsExist = Exist,
        SearchExist = Exist,
        InExist = Exist,
        }
}
