/*
 * Holds the data types and fixed lists the image editor uses. Each per-kind list offers image
 * layouts, and an entry's Value names the model fields the chosen image goes into. Every list is
 * built by Layouts and has one entry, tagged 0, whose only field is PicImg, so the kinds differ
 * only in the label shown.
 */
using System.Collections.Generic;

namespace Editor.Application.Operate.Advanced
{
    /// <summary>What ImageEdit gives back: the picked image and the fields (columns) it goes into.</summary>
    public class ImageEditModel
    {
        public List<string> Coloums;
        public string ImagePath;
    }

    /// <summary>An entry of a choice list: shown Name, key Tag, carried Value.</summary>
    public class CommonControlItem
    {
        public string Name { get; set; }
        public object Tag { get; set; }
        public object Value { get; set; }
    }

    /// <summary>The image layouts ImageEdit offers per template kind; each names the fields the image fills.</summary>
    public static class CommonDataSource
    {
        /// <summary>
        /// Each call builds a new list and entry, so no two properties share an object, and
        /// changing one kind's list leaves the others as they are.
        /// </summary>
        private static List<CommonControlItem> Layouts(string aName)
        {
            return new List<CommonControlItem> { new CommonControlItem { Name = aName, Tag = 0, Value = new List<string> { "PicImg" } } };
        }

        /// <summary>
        /// A getter-only auto-property is set once, when the class is first used, and returns the
        /// same list on every read, so changes made to that list stay.
        /// </summary>
        public static List<CommonControlItem> AndroidImageEditSource { get; } = Layouts("应用图标");
        public static List<CommonControlItem> IosImageEditSource { get; } = Layouts("应用图标");
        public static List<CommonControlItem> SeniorCssImageEditSource { get; } = Layouts("图文混排图片");
        public static List<CommonControlItem> SeniorAndroidImageEditSource { get; } = Layouts("应用图片");
        public static List<CommonControlItem> SeniorImgLinkImageEditSource { get; } = Layouts("双子链图片");
        public static List<CommonControlItem> SeniorGoldenImageEditSource { get; } = Layouts("黄金地带图片");
        public static List<CommonControlItem> SeniorAndroidMultiImageEditSource { get; } = Layouts("多APP图片");
        public static List<CommonControlItem> SeniorBoothImageEditSource { get; } = Layouts("展台图片");
        public static List<CommonControlItem> SeniorBannerImageEditSource { get; } = Layouts("横幅图片");
        public static List<CommonControlItem> SeniorBookingImageEditSource { get; } = Layouts("预订图片");
        public static List<CommonControlItem> SeniorDetailImageEditSource { get; } = Layouts("详情图片");
        public static List<CommonControlItem> SeniorIosImageEditSource { get; } = Layouts("应用图片");
        public static List<CommonControlItem> SeniorIosMultiImageEditSource { get; } = Layouts("多APP图片");
    }
}
