/*
 * Table-name constants matching the base class names of MDBInfo and MUser.
 */
namespace Editor.Domain.EditorUser.TableName
{
    public class EditorUserTable
    {
        public const string JW_DBInfo = "JW_DBInfo";
        public const string JW_User = "JW_User";
    }
}
