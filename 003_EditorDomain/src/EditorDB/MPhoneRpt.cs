
namespace Editor.Domain.EditorDB
{
    /// <summary>
    /// Adds no members, so all fields are those of JW_PhoneRpt.
    /// </summary>
    public class MPhoneRpt : JW_PhoneRpt
    {
    }
}
