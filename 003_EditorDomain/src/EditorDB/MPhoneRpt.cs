using System.Data.SqlClient;

namespace Editor.Domain.EditorDB
{
    /// <summary>
    /// Adds no members, so all fields are those of Editor.Model.JW_PhoneRpt.
    /// </summary>
    public class MPhoneRpt : Editor.Model.JW_PhoneRpt
    {
    }
}
