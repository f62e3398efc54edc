/*
 * Row models for phone and senior creative templates: each JW_ class adds its own string columns
 * to the shared TemplateBase keys and statuses, and each M class derives from it unchanged. Unlike
 * the Android template, these tables have no *Bak partner for their own columns; only the base
 * supplies the Tag, Pause and Repeat backups. JW_Group, a plan's group with its keys and statuses,
 * does not derive from TemplateBase.
 */
namespace Editor.Domain.EditorDB
{
    /// <summary>The template tables the add windows write that TemplateModels.cs lacks: the EAdSearchAll columns of each table, plus the image ImageEdit fills.</summary>
    public class JW_Phone : TemplateBase { public string TelPhone; }

    public class MPhone : JW_Phone { }

    public class JW_SeniorAndroid : TemplateBase
    {
        /// <summary>
        /// Fields declared in one statement are ordinary separate string fields, and each starts
        /// null.
        /// </summary>
        public string Title, AppnameH1, AppdescText, ShowUrl, TargetUrl, AndroiddownloadUrl, PicImg;
    }

    public class MSeniorAndroid : JW_SeniorAndroid { }

    public class JW_SeniorAndroidMulti : TemplateBase
    {
        /// <summary>
        /// The numbered names fill slots 1 to 3, each app name paired with the download URL of the
        /// same number.
        /// </summary>
        public string Title, ShowUrl, TargetUrl, Appname1H1, AndroiddownloadUrl1, Appname2H1, AndroiddownloadUrl2, Appname3H1, AndroiddownloadUrl3, PicImg;
    }

    public class MSeniorAndroidMulti : JW_SeniorAndroidMulti { }

    public class JW_SeniorBanner : TemplateBase
    {
        public string Title, DescText, ShowUrl, TargetUrl, SubpathH11, SubpathUrl1, SubpathH12, SubpathUrl2, SubpathH13, SubpathUrl3, PicImg;
    }

    public class MSeniorBanner : JW_SeniorBanner { }

    public class JW_SeniorBooking : TemplateBase
    {
        public string Title, DescText, ShowUrl, TargetUrl, SubpathH11, SubpathPrice1, SubpathUrl1, SubpathH12, SubpathPrice2, SubpathUrl2, SubpathH13, SubpathPrice3, SubpathUrl3, PicImg;
    }

    public class MSeniorBooking : JW_SeniorBooking { }

    public class JW_SeniorBooth : TemplateBase
    {
        public string Title, ShowUrl, TargetUrl, SubpathH11, SubpathText1, SubpathUrl1, SubpathH12, SubpathText2, SubpathUrl2, SubpathH13, SubpathText3, SubpathUrl3, PicImg;
    }

    public class MSeniorBooth : JW_SeniorBooth { }

    public class JW_SeniorCss : TemplateBase
    {
        public string Title, Desc1Text, Desc2Text, Desc3Text, ShowUrl, TargetUrl, PicImg;
    }

    public class MSeniorCss : JW_SeniorCss { }

    public class JW_SeniorDetail : TemplateBase
    {
        public string Title, DescText, ShowUrl, TargetUrl, SubpathH11, SubpathH1Des1, SubpathH12, SubpathH1Des2, SubpathH13, SubpathH1Des3, PicImg;
    }

    public class MSeniorDetail : JW_SeniorDetail { }

    public class JW_SeniorGolden : TemplateBase
    {
        /// <summary>
        /// Three sections, each a heading H1n with three text and URL pairs; the two digits are
        /// section then slot, so SubpathUrl23 is the third link of the second section.
        /// </summary>
        public string Title, DescText, ShowUrl, TargetUrl,
            H11, SubpathText11, SubpathUrl11, SubpathText12, SubpathUrl12, SubpathText13, SubpathUrl13,
            H12, SubpathText21, SubpathUrl21, SubpathText22, SubpathUrl22, SubpathText23, SubpathUrl23,
            H13, SubpathText31, SubpathUrl31, SubpathText32, SubpathUrl32, SubpathText33, SubpathUrl33, PicImg;
    }

    public class MSeniorGolden : JW_SeniorGolden { }

    public class JW_SeniorHunter : TemplateBase
    {
        /// <summary>
        /// Of the senior templates here, only Hunter has no PicImg.
        /// </summary>
        public string Title, DescText, ShowUrl, TargetUrl, H11;
    }

    public class MSeniorHunter : JW_SeniorHunter { }

    public class JW_SeniorIosMulti : TemplateBase
    {
        public string Title, ShowUrl, TargetUrl, Appname1H1, IosdownloadUrl1, Appname2H1, IosdownloadUrl2, Appname3H1, IosdownloadUrl3, PicImg;
    }

    public class MSeniorIosMulti : JW_SeniorIosMulti { }

    /// <summary>A group (推广组) of a plan: the columns the add windows' tree reads.</summary>
    public class JW_Group
    {
        public long UUID;
        public long ID;
        /// <summary>
        /// PlanUUID and PlanID link the group to its plan, and UUID and ID are kept as separate
        /// longs.
        /// </summary>
        public long PlanUUID;
        public long PlanID;
        public string Name;
        public Editor.Domain.CommEnum.EOnlineStatus OnlineStatus;
        public Editor.Domain.CommEnum.EPause Pause;
    }

    public class MGroup : JW_Group { }
}
