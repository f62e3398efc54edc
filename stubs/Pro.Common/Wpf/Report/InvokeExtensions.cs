// Stands in for the maker's dispatcher extension (Report.ExControls.Controls Invoke): runs an action on the control's UI thread.
using System;
using System.Windows.Threading;

namespace Report.ExControls.Controls
{
    public static class InvokeExtensions
    {
        public static void Invoke(this DispatcherObject aTarget, Action aAction, DispatcherPriority aPriority = DispatcherPriority.Normal)
        {
            if (aTarget.CheckAccess())
                aAction();
            else
                aTarget.Dispatcher.Invoke(aAction, aPriority);
        }
    }
}
