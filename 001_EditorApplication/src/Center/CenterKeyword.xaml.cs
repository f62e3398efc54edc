using Editor.Application.DebugLog;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Editor.Domain.Log.Keywords;
using Editor.Application.Operate.ActionPanel;
using Editor.Application.Wrap.Keywords;
using Editor.BLL.Keywords;
using Editor.DalInterface.Keywords;
using Editor.Domain.Account.Auth;
using Editor.Domain.BLLResult;
using Editor.Domain.Errors;
using Editor.Domain.Log;
using Editor.Domain.Plan;
using Editor.Domain.Query.Keywords;
using Editor.Domain.Unit;
using Pro.Common.Event;
using Pro.Common.Http;
using Pro.Common.Http.HttpTools;
using Editor.Domain.Keywords.Pair;
using Microsoft.Win32;
using Editor.Domain.Keywords;
using Editor.BLL.Unit;
using Pro.Common.Utility;
using Pro.Common.Utility.Clipboards;
using System.Windows.Controls.Primitives;
using log4net;
using ICSharpCode.AvalonEdit.Document;
using Editor.Application.Operate;
using Pro.ExControls.UserControls;
using Pro.Common.DataGridColumn;
using Editor.Application.CustomControls.Dialogs;
using Editor.Domain.DataTransfers;
using Editor.BLL.DataTransfers;
using Editor.Domain.Account;
using Editor.Domain.Keywords.Datas;
using Editor.BLL.DataTransfers.csv;
using Editor.Application.Center.CheckKeyword;
using Editor.Application.Center;
using Editor.Application.Securitys;
using Editor.Application.Center.AgencyFilter;
using Editor.Application.LogBook.CtrlEventLog;
using Editor.Application.ExControls.Dialogs;
using Editor.BLL.Securitys;
using Pro.Common.Help;
using Pro.Common.WpfControl;
using Editor.Application.LogDatable;
using Privonex.MainSDK;
using Editor.Domain.AgencyQuery;
using Editor.Domain.Unit.Abstracts;
using Editor.Application.Center.CheckUnit.CheckPanel;
using Editor.Application.DataMaintenance.Cost;

namespace Editor.Application.Center
{
    /// <summary>
    /// CenterKeyword.xaml 的交互逻辑
    /// </summary>
    public partial class CenterKeyword : UserControl
    {
        /// <summary>
        /// The constructor only builds the visual tree; it does no loading or data binding of
        /// keywords here.
        /// </summary>
        public CenterKeyword()
        {
            // InitializeComponent loads the layout declared in CenterKeyword.xaml and assigns its
            // named elements to fields of this class. Those fields stay null until this call
            // returns, so any code that touches grid columns, filters or the busy indicator must
            // run after it, not in field initializers or before this line.
            InitializeComponent();
        }
    }
}
