using System.ComponentModel;
using System.Windows;
using System.Windows.Threading;

namespace Editor.Application
{
    public static class Apps
    {
        /// <summary>True inside a XAML designer, where the windows load no data.</summary>
        public static bool IsDesignMode
        {
            get { return DesignerProperties.GetIsInDesignMode(new DependencyObject()); }
        }
    }

    public static class DesignerUtils
    {
        /// <summary>Lets the dispatcher finish its pending load work before a window builds on it (nothing in a designer).</summary>
        public static void OnlyLoadComplete()
        {
            if (!Apps.IsDesignMode) Dispatcher.CurrentDispatcher.Invoke(() => { }, DispatcherPriority.Loaded);
        }
    }
}
