// Stands in for the maker's shadowed popup (Report.ExControls.Controls.SdtPopup): a WPF popup that lets its shadow show.
using System.Windows.Controls.Primitives;

namespace Report.ExControls.Controls
{
    public partial class SdtPopup : Popup
    {
        public SdtPopup()
        {
            AllowsTransparency = true;
            Placement = PlacementMode.Bottom;
        }
    }
}
