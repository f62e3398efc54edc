// Stands in for the maker's date-range frame (Report.ExControls.Controls.Date.CalendarFrame): two date pickers, start and end.
using System;
using System.Windows.Controls;

namespace Report.ExControls.Controls.Date
{
    public partial class CalendarFrame : UserControl
    {
        private readonly DatePicker start = new DatePicker { SelectedDate = DateTime.Now.Date, Width = 120 };
        private readonly DatePicker end = new DatePicker { SelectedDate = DateTime.Now.Date, Width = 120 };

        public CalendarFrame()
        {
            var panel = new StackPanel { Orientation = Orientation.Horizontal };
            panel.Children.Add(start);
            panel.Children.Add(new TextBlock { Text = " 至 ", VerticalAlignment = System.Windows.VerticalAlignment.Center });
            panel.Children.Add(end);
            Content = panel;
        }

        /// <summary>The end of the range; setting it moves the selection's end.</summary>
        public DateTime EndDate
        {
            get { return SelectedEndDate; }
            set { end.SelectedDate = value; }
        }

        public DateTime SelectedStartDate => (start.SelectedDate ?? DateTime.Now).Date;

        public DateTime SelectedEndDate => (end.SelectedDate ?? DateTime.Now).Date;
    }
}
