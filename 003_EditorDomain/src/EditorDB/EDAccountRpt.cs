/*
 * Declares four classes, each inheriting a matching base class and adding nothing but an empty
 * public parameterless constructor.
 */
namespace Editor.Domain.EditorDB
{
    public class MTabs : JW_Tabs
    {
        public MTabs()
        {
        }
    }
    public class MTag : JW_Tag
    {
        public MTag ()
        {
        }
    }
    public class MUUID : JW_UUID
    {
        public MUUID ()
        {
        }

    }
    public class MAccountRpt : JW_AccountRpt
    {
        public MAccountRpt()
        {
        }

    }
}
