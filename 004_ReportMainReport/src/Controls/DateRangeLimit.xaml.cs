/*
 * A popup window that explains a date-range limit for one EDateType and offers an upgrade. The
 * constructor records the date type and checks the payment state once, before Inits fills in the
 * message and wires the two buttons. The add button then either opens the payment window or opens
 * an upgrade page for that date type.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Pro.Common;
using Report.Model.CommonEnum;
using Report.Model.Common;
using Report.MainReport.Manage;
using System.Windows.Threading;
using Report.MainReport.Log;


namespace Report.MainReport.Controls
{
    /// <summary>
    /// 日期权限限制设置窗口
    /// </summary>
    public partial class DateRangeLimit : Report.ExControls.Windows.PopupWindow
    {
        private EDateType DateType = EDateType.DateRange;
        /// <summary>
        /// Set once in the constructor from CheckManager.CheckPayment; it decides which branch the
        /// add button takes.
        /// </summary>
        private bool isPayment=false;
        /// <summary>
        /// 日期权限限制设置窗口
        /// </summary>
        /// <param name="aPermission"></param>
        public DateRangeLimit(EDateType aPermission)
        {
            DateType = aPermission;
            InitializeComponent();
            if (CheckManager.CheckPayment())
            {
                isPayment = true;
            }
            else
            {
                isPayment = false;
            }
            Inits();
        }

        /// <summary>
        /// 初始化组件
        /// </summary>
        private void Inits()
        {
            try
            {
                // The value from GetAttachBinderData is passed as both format arguments of the
                // message.
                this.TextBlock_Desc.Text = string.Format(CommonStrings.DateRangeLimitMessage,DateType.GetAttachBinderData(), DateType.GetAttachBinderData());
                this.Button_Add.Click += new RoutedEventHandler(Button_Add_Click);
                this.Button_OK.Click += new RoutedEventHandler(Button_OK_Click);

            }
            catch (Exception ex)
            {
                ReportLog.Report.Print.Error(ex);
            }
        }

        void Button_OK_Click(object sender, RoutedEventArgs e)
        {
            //关闭窗口
            this.Close();
        }

        void Button_Add_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                string strUrl = string.Empty;
                // Daily and Round each use their own upgrade page; DateRange and any other value
                // use UpgradeWebUrl, each inserted into the UpgradeIsPayment format.
                switch (DateType)
                {
                    case EDateType.DateRange:
                        strUrl = string.Format(CommonStrings.UpgradeIsPayment
                            , CommonStrings.UpgradeWebUrl);
                        break;
                    case EDateType.Daily:
                        strUrl = string.Format(CommonStrings.UpgradeIsPayment
                            , CommonStrings.UpgradeWebUrlDametrics);
                        break;
                    case EDateType.Round:
                        strUrl = string.Format(CommonStrings.UpgradeIsPayment
                            , CommonStrings.UpgradeWebUrlFlowChart);
                        break;
                    default:
                        strUrl = string.Format(CommonStrings.UpgradeIsPayment
                           , CommonStrings.UpgradeWebUrl);
                        break;
                }
                
              
                // With payment set, the built URL is not used: the payment window is shown and
                // this window closes only when it returns true.
                if (isPayment)
                {
                   bool isT= CheckManager.ShowPaymentWindow(false);
                   if (isT)
                   {
                       //关闭窗口
                       this.Close();
                   }
                }
                else
                {
                    // UseShellExecute lets the operating system open the URL with its default
                    // handler; without it Process.Start cannot launch a URL directly.
                    System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(strUrl) { UseShellExecute = true });
                }

            }
            catch (Exception ex)
            {
                ReportLog.Report.Print.Error(ex);
            }
        }
    }
}
