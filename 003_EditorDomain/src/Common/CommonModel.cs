/*
 * Plain data models with public fields and no behaviour: a creative preview with title,
 * description and two URLs, a sublink preview with five numbered text and URL pairs, and price
 * adjustment settings; the constructors only set starting values.
 */
using System.ComponentModel;
using System.Windows;

namespace Editor.Domain.Common
{
    ///  <summary>
    ///  创意预览model
    ///  </summary>
    public class IdeaPreviewModel
    {
        /// <summary>
        /// All four strings start empty rather than null; Post is not set and stays null until a
        /// caller assigns it.
        /// </summary>
        public IdeaPreviewModel()
        {
            this.Title = "";
            this.Desc1 = "";
            this.ShowUrl = "";
            this.VisitUrl = "";
        }
        /// <summary>
        /// 描述1
        /// </summary>
        public string Desc1;
        /// <summary>
        /// 创意预览接口返回值
        /// </summary>
        public IdeaPreviewPost Post;
        /// <summary>
        /// 显示URL
        /// </summary>
        public string ShowUrl;
        /// <summary>
        /// 名称
        /// </summary>
        public string Title;
        /// <summary>
        /// 推广目的地址
        /// </summary>
        public string VisitUrl;
    }
    ///  <summary>
    ///  子链接model
    ///  </summary>
    public class SublinkPreviewModel
    {
        /// <summary>
        /// Each of the ten text and URL fields starts as an empty string, while Post stays null.
        /// </summary>
        public SublinkPreviewModel()
        {
            this.Des1 = "";
            this.Des1URL = "";
            this.Des2 = "";
            this.Des2URL = "";
            this.Des3 = "";
            this.Des3URL = "";
            this.Des4 = "";
            this.Des4URL = "";
            this.Des5 = "";
            this.Des5URL = "";
        }

        /// <summary>
        /// Each DesN pairs with DesNURL of the same number, from 1 to 5.
        /// </summary>
        public string Des1;
        public string Des1URL;
        public string Des2;
        public string Des2URL;
        public string Des3;
        public string Des3URL;
        public string Des4;
        public string Des4URL;
        public string Des5;
        public string Des5URL;
        /// <summary>
        /// 创意预览接口返回值
        /// </summary>
        public IdeaPreviewPost Post;
    }
    /// <summary>
    /// 价格调控的参数
    /// </summary>
    public class PriceEditModel
    {
        /// <summary>
        /// MaxValue, MinValue and Value all start at -1, and Direction and Unit start at None,
        /// until a caller sets them.
        /// </summary>
        public PriceEditModel()
        {
            this.MaxValue = -1;
            this.MinValue = -1;
            this.Value = -1;
        }

        /// <summary>
        /// 调控方向
        /// </summary>
        public PriceStepDirection Direction = PriceStepDirection.None;
        /// <summary>
        /// 调控上限
        /// </summary>
        public double MaxValue;
        /// <summary>
        /// 调控下限
        /// </summary>
        public double MinValue;
        /// <summary>
        /// 调控单位
        /// </summary>
        public PriceUnit Unit = PriceUnit.None;
        /// <summary>
        /// 调控值
        /// </summary>
        public double Value;
    }
}
