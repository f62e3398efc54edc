/*
 * Subclasses JW_DBInfo, adding no members of its own.
 */
namespace Editor.Domain.EditorUser
{
    public class MDBInfo : JW_DBInfo
    {
    }
}
