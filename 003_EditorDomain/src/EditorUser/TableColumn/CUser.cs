/*
 * Column-name string constants, each value spelled exactly like its identifier.
 */
namespace Editor.Domain.EditorUser.TableColumn
{
    public class CUser
    {
        public const string ID = "ID";
        public const string AccountName = "AccountName";
        public const string LoginName = "LoginName";
        public const string AgentName = "AgentName";
        public const string AccessToken = "AccessToken";
        public const string RefreshToken = "RefreshToken";
        public const string AppKey = "AppKey";
        /// <summary>
        /// Same string as CDBInfo.LastUpdateTime, so both classes name this column identically.
        /// </summary>
        public const string LastUpdateTime = "LastUpdateTime";
    }
}
