using System.Collections.Generic;
using CsvHelper;
using CsvHelper.Configuration;

namespace Report.MainReport.Model.Export
{
    /// <summary>
    /// 导出项目
    /// </summary>
    public class ExportColumnSource
    {
        /// <summary>
        /// 广告主
        /// </summary>
        public static readonly Dictionary<string, ExportColumnItem> AccountColumn = new Dictionary<string, ExportColumnItem>
        {
		{"A", new ExportColumnItem(){Column = "?????", Title = "????"}},
		{"B", new ExportColumnItem(){Column = "?????", Title = "??"}},
		{"C", new ExportColumnItem(){Column = "?????", Title = "??/??"}},
		{"D", new ExportColumnItem(){Column = "????", Title = "??"}},
		{"E", new ExportColumnItem(){Column = "?????", Title = "????"}},
		{"F", new ExportColumnItem(){Column = "i001", Title = "??"}},
		{"G", new ExportColumnItem(){Column = "i002", Title = "??"}},
		{"H", new ExportColumnItem(){Column = "i003", Title = "?????"}},
		{"I", new ExportColumnItem(){Column = "i004", Title = "??(%)"}}
        };

        /// <summary>
        /// 推广计划
        /// </summary>
        public static readonly Dictionary<string, ExportColumnItem> PlanColumn = new Dictionary<string, ExportColumnItem>
        {
		{"A", new ExportColumnItem(){Column = "??????", Title = "????ID"}},
		{"B", new ExportColumnItem(){Column = "??????", Title = "?????"}},
		{"C", new ExportColumnItem(){Column = "???", Title = "??"}},
		{"D", new ExportColumnItem(){Column = "??????????", Title = "????(%)"}},
		{"E", new ExportColumnItem(){Column = "???????", Title = "???(?/?)"}},
		{"F", new ExportColumnItem(){Column = "????????", Title = "?????(?)"}},
		{"G", new ExportColumnItem(){Column = "78449", Title = "?????"}},
		{"H", new ExportColumnItem(){Column = "75067", Title = "??(%)"}},
        };

        /// <summary>
        /// 推广组
        /// </summary>
        public static readonly Dictionary<string, ExportColumnItem> GroupColumn = new Dictionary<string, ExportColumnItem>
        {
		{"A", new ExportColumnItem(){Column = "field1", Title = "????ID"}},
		{"B", new ExportColumnItem(){Column = "????", Title = "?????"}},
		{"C", new ExportColumnItem(){Column = "field3", Title = "??ID"}},
		{"D", new ExportColumnItem(){Column = "???????", Title = "?????"}},
		{"E", new ExportColumnItem(){Column = "field5", Title = "??(%)"}},
		{"F", new ExportColumnItem(){Column = "?????", Title = "?????(?)"}},
		{"G", new ExportColumnItem(){Column = "field7", Title = "?????"}},
		{"H", new ExportColumnItem(){Column = "field8", Title = "??(%)"}},
		{"I", new ExportColumnItem(){Column = "???????", Title = "????(?/?)"}},
		{"J", new ExportColumnItem(){Column = "field10", Title = "????(?/?)"}},
		{"K", new ExportColumnItem(){Column = "?????????", Title = "????(?/?)"}},
        };

        /// <summary>
        /// 无效流量过滤规则
        /// </summary>
        public static readonly Dictionary<string, ExportColumnItem> InvalidateColumn = new Dictionary<string, ExportColumnItem>
        {
		{"A", new ExportColumnItem(){Column = "field0", Title = "??ID"}},
		{"B", new ExportColumnItem(){Column = "???", Title = "?????"}},
		{"C", new ExportColumnItem(){Column = "field2", Title = "????"}},
		{"D", new ExportColumnItem(){Column = "????", Title = "?????"}},
		{"E", new ExportColumnItem(){Column = "6", Title = "?IP?????(<?>=)"}},
		{"F", new ExportColumnItem(){Column = "field6", Title = "?IP?????(<?)"}},
        };

        /// <summary>
        /// 关键词
        /// </summary>
        public static readonly Dictionary<string, ExportColumnItem> KeywordColumn = new Dictionary<string, ExportColumnItem>
        {
		{"A", new ExportColumnItem(){Column = "NEW_ADGROUP_NAME_TEMP", Title = "?????"}},
		{"B", new ExportColumnItem(){Column = "NEW_ADGROUP_ID_TEMP", Title = "????ID"}},
		{"C", new ExportColumnItem(){Column = "?????", Title = "???"}},
		{"D", new ExportColumnItem(){Column = "WORD_ID_TEMP", Title = "??ID"}},
		{"E", new ExportColumnItem(){Column = "????", Title = "??"}},
		{"F", new ExportColumnItem(){Column = "????", Title = "?????"}},
		{"G", new ExportColumnItem(){Column = "??????", Title = "?????"}},
		{"H", new ExportColumnItem(){Column = "????", Title = "???"}},
		{"I", new ExportColumnItem(){Column = "?????", Title = "????"}},
		{"J", new ExportColumnItem(){Column = "??????", Title = "?????"}},
		{"K", new ExportColumnItem(){Column = "??????", Title = "?????"}},
        };

        /// <summary>
        /// 创意
        /// </summary>
        public static readonly Dictionary<string, ExportColumnItem> TemplateColumn = new Dictionary<string, ExportColumnItem>
        {
		{"A", new ExportColumnItem(){Column = "NEW_ADGROUP_NAME_CREATIVE", Title = "?????"}},
		{"B", new ExportColumnItem(){Column = "NEW_ADGROUP_ID_CREATIVE", Title = "????ID"}},
		{"C", new ExportColumnItem(){Column = "?????", Title = "???"}},
		{"D", new ExportColumnItem(){Column = "??????", Title = "?????"}},
		{"E", new ExportColumnItem(){Column = "????", Title = "???"}},
		{"F", new ExportColumnItem(){Column = "????", Title = "?????"}},
		{"G", new ExportColumnItem(){Column = "??????", Title = "?????"}},
		{"H", new ExportColumnItem(){Column = "?????", Title = "??(??)"}},
		{"I", new ExportColumnItem(){Column = "?????", Title = "?????"}},
		{"J", new ExportColumnItem(){Column = "?????", Title = "?????"}},
        };

        /// <summary>
        /// 搜索词
        /// </summary>
        public static readonly Dictionary<string, ExportColumnItem> QuerywordColumn = new Dictionary<string, ExportColumnItem>
        {
		{"A", new ExportColumnItem(){Column = "NEW_ADGROUP_ID_QUERY", Title = "????ID"}},
		{"B", new ExportColumnItem(){Column = "????", Title = "?????"}},
		{"C", new ExportColumnItem(){Column = "NEW_ADGROUP_NAME_QUERY", Title = "???"}},
		{"D", new ExportColumnItem(){Column = "WORD_ID_QUERY", Title = "??????"}},
		{"E", new ExportColumnItem(){Column = "????", Title = "??"}},
		{"F", new ExportColumnItem(){Column = "????", Title = "????"}},
		{"G", new ExportColumnItem(){Column = "?????", Title = "?????"}},
		{"H", new ExportColumnItem(){Column = "??????", Title = "?????"}},
		{"I", new ExportColumnItem(){Column = "??????", Title = "?????"}},
		{"J", new ExportColumnItem(){Column = "????", Title = "?????"}},
		{"K", new ExportColumnItem(){Column = "????", Title = "????"}},
		{"L", new ExportColumnItem(){Column = "WORD_STATUS_QUERY", Title = "????"}},
        };
    }
}
