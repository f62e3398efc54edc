/*
 * Row models for the user database: its version record and the stored login accounts with their
 * tokens and app key.
 */
using System;

namespace Editor.Domain.EditorUser
{
    /// <summary>数据库信息（列见 CDBInfo）</summary>
    public class JW_DBInfo
    {
        public string Version;
        public DateTime LastUpdateTime;
    }

    /// <summary>用户账户（列见 CUser）</summary>
    public class JW_User
    {
        public long ID;
        public string AccountName;
        public string LoginName;
        public string AgentName;
        public string AccessToken;
        public string RefreshToken;
        public string AppKey;
        public DateTime LastUpdateTime;
    }
}
