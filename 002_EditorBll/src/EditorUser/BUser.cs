/*
 * Supplies the key of the user database and lists every account in it ordered by ID, through the
 * inherited BEditorDB reader.
 */
using System.Collections.Generic;
using Editor.BLL.EditorDB;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorUser;
using Editor.Domain.EditorUser.TableColumn;

namespace Editor.BLL.EditorUser
{
    /// <summary>The accounts of the user database (table JW_User), by ID.</summary>
    public class BUser : BEditorDB<MUser>
    {
        /// <summary>
        /// Each call returns a new key with Key left null.
        /// </summary>
        public static DBKey GetUserKey()
        {
            return new DBKey { DBType = EDBType.EditorUser };
        }

        public static List<MUser> GetList()
        {
            return GetList(GetUserKey(), null, null, CUser.ID);
        }
    }
}
