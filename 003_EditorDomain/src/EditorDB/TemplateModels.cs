/*
 * Creative template rows: TemplateBase holds the keys, parent links, statuses and backups that
 * every template table shares, and JW_Android, JW_Highlight, JW_Ios, JW_SeniorIos and
 * JW_SeniorImgLink add their own columns, each with an M subclass that adds nothing. Column names
 * are kept as string constants in two styles: the static Androids class for JW_Android and *_Field
 * constants inside JW_SeniorImgLink. Each constant equals its field's name, so renaming a field
 * means changing the matching constant by hand.
 */
using System;
using Editor.Domain.CommEnum;

namespace Editor.Domain.EditorDB
{
    /// <summary>Columns every creative template table has (keys, statuses, backups).</summary>
    public class TemplateBase
    {
        public long UUID;
        public long ID;
        /// <summary>
        /// PlanUUID/PlanID and GroupUUID/GroupID tie a template to its plan and group, with the
        /// UUID and ID forms kept side by side.
        /// </summary>
        public long PlanUUID;
        public long PlanID;
        public long GroupUUID;
        public long GroupID;
        public EConflictsStatus ConflictsStatus;
        public ERepeatStatus RepeatStatus;
        public EOnlineStatus OnlineStatus;
        public string LocalStatus;
        /// <summary>
        /// Tag, Pause and Repeat each have a *Bak field; nothing in these classes copies values
        /// between them.
        /// </summary>
        public ETagType Tag;
        public ETagType TagBak;
        public EPause Pause;
        public EPause PauseBak;
        public string Repeat;
        public string RepeatBak;
        public string Reason;
        public DateTime LastUpdateTime;
    }

    public class JW_Android : TemplateBase
    {
        /// <summary>
        /// Every Android column has a *Bak partner, unlike JW_Ios and the senior tables, which keep
        /// no backups of their own columns.
        /// </summary>
        public string AppnameH1;
        public string AppnameH1Bak;
        public string PicImg;
        public string PicImgBak;
        public string AndroiddownloadUrl;
        public string AndroiddownloadUrlBak;
        public string AndroiddetailUrl;
        public string AndroiddetailUrlBak;
        public string PackageNameH1;
        public string PackageNameH1Bak;
        public string PackageVersionH1;
        public string PackageVersionH1Bak;
        public string ImageLibRelations;
        public string ImageLibRelationsBak;
        /// <summary>
        /// The *LibRelations columns are plain strings, so any structure inside them is left to the
        /// code that reads them.
        /// </summary>
        public string AppLibRelations;
        public string AppLibRelationsBak;
        public string PhoneLibRelations;
        public string PhoneLibRelationsBak;
    }

    public class MAndroid : JW_Android
    {
    }

    /// <summary>Column names of JW_Android.</summary>
    public static class Androids
    {
        /// <summary>
        /// Androids names every column of JW_Android, the TemplateBase ones included, but in its
        /// own order, with Pause and Repeat after the package columns, so it does not match the
        /// field order.
        /// </summary>
        public const string UUID = "UUID";
        public const string ID = "ID";
        public const string PlanUUID = "PlanUUID";
        public const string PlanID = "PlanID";
        public const string GroupUUID = "GroupUUID";
        public const string GroupID = "GroupID";
        public const string ConflictsStatus = "ConflictsStatus";
        public const string RepeatStatus = "RepeatStatus";
        public const string OnlineStatus = "OnlineStatus";
        public const string LocalStatus = "LocalStatus";
        public const string Tag = "Tag";
        public const string TagBak = "TagBak";
        public const string AppnameH1 = "AppnameH1";
        public const string AppnameH1Bak = "AppnameH1Bak";
        public const string PicImg = "PicImg";
        public const string PicImgBak = "PicImgBak";
        public const string AndroiddownloadUrl = "AndroiddownloadUrl";
        public const string AndroiddownloadUrlBak = "AndroiddownloadUrlBak";
        public const string AndroiddetailUrl = "AndroiddetailUrl";
        public const string AndroiddetailUrlBak = "AndroiddetailUrlBak";
        public const string PackageNameH1 = "PackageNameH1";
        public const string PackageNameH1Bak = "PackageNameH1Bak";
        public const string PackageVersionH1 = "PackageVersionH1";
        public const string PackageVersionH1Bak = "PackageVersionH1Bak";
        public const string Pause = "Pause";
        public const string PauseBak = "PauseBak";
        public const string Repeat = "Repeat";
        public const string RepeatBak = "RepeatBak";
        public const string ImageLibRelations = "ImageLibRelations";
        public const string ImageLibRelationsBak = "ImageLibRelationsBak";
        public const string AppLibRelations = "AppLibRelations";
        public const string AppLibRelationsBak = "AppLibRelationsBak";
        public const string PhoneLibRelations = "PhoneLibRelations";
        public const string PhoneLibRelationsBak = "PhoneLibRelationsBak";
        public const string Reason = "Reason";
        public const string LastUpdateTime = "LastUpdateTime";
    }

    public class JW_Highlight : TemplateBase
    {
        /// <summary>
        /// Highlight adds only a logo image to the base columns.
        /// </summary>
        public string LogoImg;
    }

    public class MHighlight : JW_Highlight
    {
    }

    public class JW_Ios : TemplateBase
    {
        public string AppnameH1;
        public string PicImg;
        public string IosdownloadUrl;
    }

    public class MIos : JW_Ios
    {
    }

    public class JW_SeniorIos : TemplateBase
    {
        public string Title;
        public string ShowUrl;
        public string TargetUrl;
        public string AppnameH1;
        public string AppdescText;
        public string PicImg;
        public string IosdownloadUrl;
    }

    public class MSeniorIos : JW_SeniorIos
    {
    }

    public class JW_SeniorImgLink : TemplateBase
    {
        /// <summary>
        /// The constants sit on the row class itself, so they can be reached as
        /// JW_SeniorImgLink.Title_Field and also through MSeniorImgLink.
        /// </summary>
        public const string Title_Field = "Title";
        public const string DescText_Field = "DescText";
        public const string PicImg_Field = "PicImg";
        public const string ShowUrl_Field = "ShowUrl";
        public const string TargetUrl_Field = "TargetUrl";
        public const string SubpathText1_Field = "SubpathText1";
        public const string SubpathText2_Field = "SubpathText2";
        public const string SubpathUrl1_Field = "SubpathUrl1";
        public const string SubpathUrl2_Field = "SubpathUrl2";

        public string Title;
        public string DescText;
        public string PicImg;
        public string ShowUrl;
        public string TargetUrl;
        /// <summary>
        /// There are two subpath slots, each a text with a URL; SubpathText1 goes with SubpathUrl1.
        /// </summary>
        public string SubpathText1;
        public string SubpathText2;
        public string SubpathUrl1;
        public string SubpathUrl2;
    }

    public class MSeniorImgLink : JW_SeniorImgLink
    {
    }
}
