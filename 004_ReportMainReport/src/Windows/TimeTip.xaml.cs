using System.Windows.Controls;

namespace Report.MainReport.Windows
{
    /// <summary>
    /// Interaction logic for TimeTip.xaml
    /// </summary>
    public partial class TimeTip : UserControl
    {
        public TimeTip()
        {
            // Loads TimeTip.xaml; named parts are null until this runs.
            InitializeComponent();
        }
    }
}
