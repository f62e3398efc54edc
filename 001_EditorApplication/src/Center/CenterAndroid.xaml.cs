using System.Windows;
using System.Windows.Controls;
using Editor.Application.CustomControls.CustomDataGrid;
using Editor.Application.JwEvents.CenterGrid.Event;
using Pro.Extension.StringExtension;
using Editor.Application.CustomControls.HeadPanel.DataGridHead.Model;
using Editor.Domain.ValueObject.JwAdMange;
using Editor.Application.CustomControls.HeadPanel.DataGridHead;
using Editor.Domain.Misc;
using Editor.Application.LogManage.Sys.Enum;
using System.Windows.Threading;
using Editor.Application.CustomControls.JwBusySign;
using Editor.Domain.ValueObject;
using Editor.BLL.Subble;
using Editor.Application.CustomDialog;
using Editor.Application.Report.Model;
using Editor.BLL.GroupSet.Base;
using Editor.Application.J2WFirstStart;
using Pro.Extension.PermissionExtension;
using Editor.BLL.ComplexQuery;
using Pro.Common.Threads;
using Editor.Application.CustomControls.JwComboBox;
using Editor.Application.Operate.EditPanel;
using Editor.BLL.OuterCommand.Handler.Shenma.AndroidKeyword;
using Editor.BLL.OuterCommand.Model.Shenma.AndroidKeyword.S由PC到手机;
using Pro.Extension.WindowExtension;
using Editor.BLL.OuterCommand.Handler.Shenma.Private;
using Pro.Extension.FileFolderExtension;
using Editor.Application.UploadAndDownStateBar;
using Editor.BLL.AppFile;
using Editor.BLL.Interface.Properties;
using Pro.Extension.VersionExtension;
using Editor.BLL.OuterCommand;
using Editor.Application.UploadAndDownStateBar.JwTask;
using Editor.BLL.Interface.Center.Android;
using Editor.Domain.Interface.Center.Android;
using Editor.BLL.Interface.EditorConfig;
using Editor.Application.Duoduoyun;
using Editor.BLL.Service;
using Editor.Application.CenterMultBtns;
using Editor.Application.CustomControls.JwWizBox;
using Editor.Application.CustomControls.OperationBtn;
using Editor.Application.CustomControls.JwSmoothScroll;

namespace Editor.Application.Center
{
    /// <summary>
    /// CenterAndroid.xaml 的交互逻辑
    /// </summary>
    public partial class CenterAndroid : UserControl
    {
        /// <summary>
        /// Creates the mobile keyword screen. The constructor does no setup of its own beyond
        /// loading the markup.
        /// </summary>
        public CenterAndroid()
        {
            // InitializeComponent builds the tree declared in CenterAndroid.xaml and assigns every
            // x:Name field, such as CenterAndroidGrid, BusySign and MyScrollBar. Those fields stay
            // null until it returns, so any code that touches them must run after this call.
            InitializeComponent();
        }
    }
}
