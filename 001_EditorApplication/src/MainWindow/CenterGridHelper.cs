/*
 * Creates one helper per center panel and passes account display and clearing on to all three in
 * the same order. MainManager keeps this object and calls ToDisplayCenter when an account becomes
 * current.
 */
using System;
using Editor.Application.Center;
using Editor.Domain;
using Editor.Domain.Common;

namespace Editor.Application.MainWindow
{
    /// <summary>Creates the helpers of the center views and shows or clears an account in them.</summary>
    public class CenterGridHelper
    {
        public CenterGrid Control;
        public CenterAccountHelper AccountHelper;
        public CenterAndroidHelper AndroidHelper;
        public CenterHighlightHelper HighlightHelper;

        public CenterGridHelper(CenterGrid aControl)
        {
            // If a helper's constructor throws, the error is logged and the fields after it stay
            // null.
            try
            {
                Control = aControl;
                AccountHelper = new CenterAccountHelper(aControl.AccountPanel);
                AndroidHelper = new CenterAndroidHelper(aControl.AndroidPanel);
                HighlightHelper = new CenterHighlightHelper(aControl.HighlightPanel);
                aControl.Button_ReportRefresh.Content = "刷新";
                // Only the account panel has a refresh button. The list panels reload through
                // ToDisplayCenter.
                aControl.Button_ReportRefresh.Click += (s, e) => AccountHelper.ToLoadReportData(true);
            }
            catch (Exception ex)
            {
                IOC.Default.Print.Error(ex);
            }
        }

        public void ToDisplayCenter(DBKey aKey)
        {
            AccountHelper.ToDisplayCenter(aKey);
            // Each list helper starts its own pool-thread load, so this call returns before the
            // panels are filled.
            AndroidHelper.ToDisplayCenter(aKey);
            HighlightHelper.ToDisplayCenter(aKey);
        }

        public void ToClearCenter()
        {
            AccountHelper.ToClearDisplayCenter();
            AndroidHelper.ToClearCenter();
            HighlightHelper.ToClearCenter();
        }
    }
}
