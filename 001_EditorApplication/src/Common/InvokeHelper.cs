using System;
using System.Windows.Threading;

namespace Editor.Domain.Common
{
    /// <summary>Runs an action on the thread of a WPF object.</summary>
    public static class InvokeHelper
    {
        /// <summary>Runs <paramref name="aAction"/> on the target's thread and waits for it.</summary>
        public static void Invoke(DispatcherObject aTarget, Action aAction, DispatcherPriority aPriority = DispatcherPriority.Normal)
        {
            aTarget.Dispatcher.Invoke(aAction, aPriority);
        }

        /// <summary>Runs <paramref name="aAction"/> at once when already on the target's thread, else through its dispatcher.</summary>
        public static void InvokeOnCheck(DispatcherObject aTarget, Action aAction, DispatcherPriority aPriority = DispatcherPriority.Normal)
        {
            if (aTarget.CheckAccess()) aAction();
            else aTarget.Dispatcher.Invoke(aAction, aPriority);
        }
    }
}
