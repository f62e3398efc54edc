// A search box: raises SearchEvent with the text whenever it changes.
using System;
using System.Windows.Controls;

namespace Report.MainReport.CustomControls.JwSearchTextBox
{
    public class SearchTextBox : UserControl
    {
        private readonly TextBox box = new TextBox { Margin = new System.Windows.Thickness(2) };

        public Action<string> SearchEvent;

        public SearchTextBox()
        {
            box.ToolTip = "搜索账户名称、备注或ID";
            box.TextChanged += (s, e) => SearchEvent?.Invoke(box.Text);
            Content = box;
        }

        public string GetSearchTextTrim()
        {
            return box.Text.Trim();
        }

        public void ClearSearchText()
        {
            box.Text = string.Empty;
        }
    }
}
