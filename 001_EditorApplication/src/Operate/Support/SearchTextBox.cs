/*
 * Wraps one TextBox in a UserControl and passes the raw, untrimmed text to SearchEvent on every
 * change, while GetSearchTextTrim returns the current text trimmed.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Editor.Application.CustomControls.JwSearchTextBox
{
    /// <summary>A search box: calls SearchEvent with the text whenever it changes.</summary>
    public class SearchTextBox : UserControl
    {
        private readonly TextBox box = new TextBox { Margin = new Thickness(2), ToolTip = "搜索计划或推广组名称" };

        /// <summary>
        /// This is a public field, not an event, so assigning it replaces any earlier handler;
        /// while it is null, text changes go nowhere.
        /// </summary>
        public Action<string> SearchEvent;

        public SearchTextBox()
        {
            box.TextChanged += (s, e) => SearchEvent?.Invoke(box.Text);
            Content = box;
        }

        public string GetSearchTextTrim()
        {
            return box.Text.Trim();
        }
    }
}
