/*
 * String constants, each value spelled exactly like its own name.
 */
using System;

namespace Editor.Domain.EditorUser.TableColumn
{
    public class CDBInfo
    {
        public const string Version = "Version";
        public const string LastUpdateTime = "LastUpdateTime";
    }
}
