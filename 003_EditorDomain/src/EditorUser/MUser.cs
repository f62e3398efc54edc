/*
 * Subclasses JW_User, adding no members of its own.
 */
namespace Editor.Domain.EditorUser
{
    public class MUser : JW_User
    {
    }
}
