// Runs an action on the UI thread of a control, or of the application when none is given.
using System;
using System.Windows;
using System.Windows.Threading;

namespace Report.Model.Common
{
    public static class InvokeHelper
    {
        public static void Invoke(DispatcherObject aTarget, Action aAction)
        {
            InvokeOnCheck(aTarget, aAction, DispatcherPriority.Normal);
        }

        /// <summary>Runs at once on the owning thread; otherwise waits for the dispatcher to run it.</summary>
        public static void InvokeOnCheck(DispatcherObject aTarget, Action aAction, DispatcherPriority aPriority)
        {
            Dispatcher dispatcher = aTarget?.Dispatcher ?? Application.Current?.Dispatcher;
            if (dispatcher == null || dispatcher.CheckAccess())
                aAction();
            else
                dispatcher.Invoke(aAction, aPriority);
        }
    }
}
