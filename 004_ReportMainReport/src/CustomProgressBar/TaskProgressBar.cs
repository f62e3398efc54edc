// The modal progress window of a task: runs the task on a background thread and closes when it completes.
using System;
using System.Windows;
using System.Windows.Controls;
using Report.MainReport.Log;
using Report.Model.Common;

namespace Report.MainReport.CustomProgressBar
{
    public class TaskProgressBar : Window
    {
        private readonly TaskCommand task;
        private readonly ProgressBar bar = new ProgressBar { Height = 18, Minimum = 0, Maximum = 100 };
        private readonly TextBlock detail = new TextBlock { Margin = new Thickness(0, 6, 0, 0) };
        private object[] args;

        public TaskProgressBar(TaskCommand task, bool showDetail, bool showInterupt, bool showProgress)
        {
            this.task = task;
            Title = task.Name;
            Width = 360;
            SizeToContent = SizeToContent.Height;
            ResizeMode = ResizeMode.NoResize;
            ShowInTaskbar = false;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            Window main = Application.Current?.MainWindow;
            if (main != null && main != this && main.IsVisible) Owner = main;
            var panel = new StackPanel { Margin = new Thickness(12) };
            panel.Children.Add(new TextBlock { Text = task.Name + "，请稍候…" });
            bar.IsIndeterminate = !showProgress;
            bar.Visibility = Visibility.Visible;
            panel.Children.Add(bar);
            detail.Visibility = showDetail ? Visibility.Visible : Visibility.Collapsed;
            panel.Children.Add(detail);
            var cancel = new Button { Content = "取消", HorizontalAlignment = HorizontalAlignment.Right, Margin = new Thickness(0, 8, 0, 0), Padding = new Thickness(12, 2, 12, 2) };
            cancel.Visibility = showInterupt ? Visibility.Visible : Visibility.Collapsed;
            cancel.Click += (s, e) => task.Cancel();
            panel.Children.Add(cancel);
            Content = panel;
            task.ProgressEvent += Task_ProgressEvent;
            task.CompleteEvent += Task_CompleteEvent;
            // A work that ends without completing (an exception before Complate) still closes the window.
            Loaded += (s, e) => task.AsynExcute(args).ContinueWith(t => { if (!task.IsComplate) Task_CompleteEvent(task, false, null, null); });
        }

        /// <summary>Shows the window modally until the task completes; the arguments go to the task's work.</summary>
        public bool? ShowDialog(params object[] args)
        {
            this.args = args;
            return base.ShowDialog();
        }

        private void Task_ProgressEvent(TaskCommand aTask, int current, int total)
        {
            InvokeHelper.Invoke(this, () =>
            {
                bar.Value = total > 0 ? Math.Min(100, current * 100.0 / total) : 0;
                detail.Text = current + "/" + total;
            });
        }

        private void Task_CompleteEvent(TaskCommand aTask, bool? result, string message, object data)
        {
            InvokeHelper.Invoke(this, () =>
            {
                try
                {
                    task.ProgressEvent -= Task_ProgressEvent;
                    task.CompleteEvent -= Task_CompleteEvent;
                    Close();
                }
                catch (Exception ex)
                {
                    ReportLog.Report.Print.Error(ex);
                }
            });
        }
    }
}
