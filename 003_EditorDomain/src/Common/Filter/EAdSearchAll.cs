/*
 * Declares one flat list of searchable fields for every kind of ad object the editor handles:
 * plans, groups, keywords, ideas, app downloads, phone, sublinks, highlights and each senior
 * creative style. Each member carries an AttachSearchColumnDataAttributes with four arguments: a
 * JW_ name that ties it to its object kind, a SearchColumnValueType of String, Int or Double, a
 * field name, and a readable label. Since this data sits in attributes on enum fields, code can
 * only read it through reflection. No member sets an explicit value, so values run from 0 (PName)
 * to 227 (SIMGName) in declaration order, and a member's position alone fixes its number.
 */
using System;
using Pro.Common;

namespace Editor.Domain.Common.Filter
{
    // 查询所有搜索条件
    public enum EAdSearchAll
    {
        #region 计划

        // 计划名称
        [AttachSearchColumnDataAttributes("JW_Plan", SearchColumnValueType.String,"Name","计划名称")]
        PName,
        // 计划审核状态
        [AttachSearchColumnDataAttributes("JW_Plan", SearchColumnValueType.Int, "OnlineStatus", "计划审核状态")]
        POnlineStatus,
        // 计划启用暂停状态
        [AttachSearchColumnDataAttributes("JW_Plan", SearchColumnValueType.Int, "Pause", "计划启用/暂停")]
        PPause,
        // 计划预算
        [AttachSearchColumnDataAttributes("JW_Plan", SearchColumnValueType.Double, "Budget", "每日预算")]
        PBudget,
        // 计划展现方式
        [AttachSearchColumnDataAttributes("JW_Plan", SearchColumnValueType.Int, "ShowProb", "展现方式")]
        PShowProd,

        #endregion

        #region 推广组 
        // 推广组名称
        [AttachSearchColumnDataAttributes("JW_Group", SearchColumnValueType.String, "Name", "推广组")]
        GName,
        // 推广组审核状态
        [AttachSearchColumnDataAttributes("JW_Group", SearchColumnValueType.Int, "OnlineStatus", "组审核状态")]
        GOnlineStatus,
        // 推广组启用暂停
        [AttachSearchColumnDataAttributes("JW_Group", SearchColumnValueType.Int, "Pause", "组启用/暂停")]
        GPause,
        // 推广组出价
        [AttachSearchColumnDataAttributes("JW_Group", SearchColumnValueType.Double, "Price", "组出价")]
        GPrice,
        // 推广组投放平台
        [AttachSearchColumnDataAttributes("JW_Group", SearchColumnValueType.Int,"AdPlatformOS", "投放平台")]
        GAdPlatformOS,

        #endregion

        #region 关键词

        /// <summary>
        /// Keyword fields start at value 10, after five plan members (0 to 4) and five group
        /// members (5 to 9). Every value is implicit, so adding a member anywhere above this point
        /// shifts the number of every member below it. Any integer stored from an earlier build
        /// would then map to a different field.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Keyword", SearchColumnValueType.String,"Word","关键词名称")]
        KKeyword,
        /// <summary>
        /// OnlineStatus is declared Int here and in every other section that has it. Only the first
        /// argument tells KOnlineStatus (11) apart from POnlineStatus (1) or GOnlineStatus (6).
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Keyword", SearchColumnValueType.Int, "OnlineStatus", "关键词审核状态")]
        KOnlineStatus,
        /// <summary>
        /// KPause (12) is declared Int like every Pause member in the enum. No Pause field is
        /// String or Double.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Keyword", SearchColumnValueType.Int, "Pause", "关键词启用/暂停")]
        KPause,
        /// <summary>
        /// KPrice (13) and KQuality (14) are two of only four Double members; the other two are
        /// PBudget and GPrice. Every other member is String or Int.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Keyword", SearchColumnValueType.Double, "Price", "关键词出价")]
        KPrice,
        [AttachSearchColumnDataAttributes("JW_Keyword", SearchColumnValueType.Double, "Quality", "质量度")]
        KQuality,
        /// <summary>
        /// KMatchType is declared Int, so the match mode is typed as a number, like the status and
        /// pause fields, rather than as text.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Keyword", SearchColumnValueType.Int, "MatchType", "匹配模式")]
        KMatchType,
        /// <summary>
        /// KVisitUrl shares its field name and label with IVisitUrl (21) but points at JW_Keyword.
        /// The pair of first and third arguments, not the field name alone, identifies a member,
        /// and within each JW_ name the field names shown do not repeat.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Keyword", SearchColumnValueType.String, "VisitUrl", "访问网址")]
        KVisitUrl,


        #endregion

        #region 创意标题

        /// <summary>
        /// KGName (17) and KPName (18) sit in the idea-title region yet carry JW_Keyword as their
        /// first argument. A #region block only folds source text and affects neither values nor
        /// grouping, so the attribute alone decides which object kind a member belongs to.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Keyword", SearchColumnValueType.String, "GName", "推广组名称")]
        KGName,
        [AttachSearchColumnDataAttributes("JW_Keyword", SearchColumnValueType.String, "PName", "推广计划名称")]
        KPName,
        /// <summary>
        /// The JW_Idea fields begin at ITitle (19). Only the first description column, Desc1, is
        /// listed for them.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Idea", SearchColumnValueType.String, "Title", "创意标题")]
        ITitle,
        [AttachSearchColumnDataAttributes("JW_Idea", SearchColumnValueType.String, "Desc1", "创意描述1")]
        IDescription1,
        [AttachSearchColumnDataAttributes("JW_Idea", SearchColumnValueType.String, "VisitUrl", "访问网址")]
        IVisitUrl,
        [AttachSearchColumnDataAttributes("JW_Idea", SearchColumnValueType.String, "ShowUrl", "显示网址")]
        IShowUrl,
        [AttachSearchColumnDataAttributes("JW_Idea", SearchColumnValueType.Int, "OnlineStatus", "创意审核状态")]
        IOnlineStatus,
        [AttachSearchColumnDataAttributes("JW_Idea", SearchColumnValueType.Int, "Pause", "创意启用/暂停")]
        IPause,
        /// <summary>
        /// IGName and IPName repeat the group and plan name columns for JW_Idea. Here GName comes
        /// before PName, the reverse of the PName-then-GName order in the app, phone, sublink and
        /// senior sections.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Idea", SearchColumnValueType.String, "GName", "推广组名称")]
        IGName,
        [AttachSearchColumnDataAttributes("JW_Idea", SearchColumnValueType.String, "PName", "推广计划名称")]
        IPName,

        #endregion

        #region 安卓应用下载

        /// <summary>
        /// App-download members start at 27. The Android section has both a download address and a
        /// detail-page address, while the iOS section below lists only a download address, so
        /// Android has seven members to iOS's six.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Android", SearchColumnValueType.String, "AppnameH1", "App名称")]
        AAppnameH1,
        [AttachSearchColumnDataAttributes("JW_Android", SearchColumnValueType.String, "AndroiddownloadUrl", "下载地址")]
        AAndroiddownloadUrl,
        [AttachSearchColumnDataAttributes("JW_Android", SearchColumnValueType.String, "AndroiddetailUrl", "详情页地址")]
        AAndroiddetailUrl,
        /// <summary>
        /// AOnlineStatus (30) and APause (31) use labels with no object prefix. The iOS section and
        /// every senior section use exactly the same text, so a label alone cannot say which object
        /// kind a member belongs to.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Android", SearchColumnValueType.Int, "OnlineStatus", "状态")]
        AOnlineStatus,
        [AttachSearchColumnDataAttributes("JW_Android", SearchColumnValueType.Int, "Pause", "启用/暂停")]
        APause,
        [AttachSearchColumnDataAttributes("JW_Android", SearchColumnValueType.String, "PName", "推广计划名称")]
        APName,
        [AttachSearchColumnDataAttributes("JW_Android", SearchColumnValueType.String, "GName", "推广组名称")]
        AGName,


        #endregion

        #region IOS应用下载

        /// <summary>
        /// Member names and field names are independent strings; IOSIosdownloadUrl, for example,
        /// carries the field IosdownloadUrl. Renaming a member leaves its attribute data untouched,
        /// but anything that stores or parses members by name would see the change.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Ios", SearchColumnValueType.String, "AppnameH1", "App名称")]
        IOSAppnameH1,
        [AttachSearchColumnDataAttributes("JW_Ios", SearchColumnValueType.String, "IosdownloadUrl", "下载地址")]
        IOSIosdownloadUrl,
        [AttachSearchColumnDataAttributes("JW_Ios", SearchColumnValueType.Int, "OnlineStatus", "状态")]
        IOSOnlineStatus,
        [AttachSearchColumnDataAttributes("JW_Ios", SearchColumnValueType.Int, "Pause", "启用/暂停")]
        IOSPause,
        [AttachSearchColumnDataAttributes("JW_Ios", SearchColumnValueType.String, "PName", "推广计划名称")]
        IOSPName,
        [AttachSearchColumnDataAttributes("JW_Ios", SearchColumnValueType.String, "GName", "推广组名称")]
        IOSGName,

        #endregion

        #region 电话推广

        /// <summary>
        /// The phone section covers values 40 to 44. TelPhone is declared String rather than Int,
        /// so the attribute types the phone number as text.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Phone", SearchColumnValueType.String, "TelPhone", "推广电话")]
        MPTelPhone,
        [AttachSearchColumnDataAttributes("JW_Phone", SearchColumnValueType.Int, "OnlineStatus", "电话审核状态")]
        MPOnlineStatus,
        [AttachSearchColumnDataAttributes("JW_Phone", SearchColumnValueType.Int, "Pause", "电话启用/暂停")]
        MPPaus,
        [AttachSearchColumnDataAttributes("JW_Phone", SearchColumnValueType.String, "PName", "推广计划名称")]
        MPPName,
        [AttachSearchColumnDataAttributes("JW_Phone", SearchColumnValueType.String, "GName", "推广组名称")]
        MPGName,

        #endregion

        #region 子链

        #region 子链1-4:账户级子链
        /// <summary>
        /// Account-level sublinks occupy values 45 to 56 and list four text and URL pairs
        /// interleaved as Text1, Url1, Text2, Url2 and so on. That order matters only for
        /// numbering, because each member's attribute already names its own field.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Sublink", SearchColumnValueType.String, "SubpathText1", "子链1")]
        SLSubpathText1,
        [AttachSearchColumnDataAttributes("JW_Sublink", SearchColumnValueType.String, "SubpathUrl1", "访问网址1")]
        SLSubpathUrl1,
        [AttachSearchColumnDataAttributes("JW_Sublink", SearchColumnValueType.String, "SubpathText2", "子链2")]
        SLSubpathText2,
        [AttachSearchColumnDataAttributes("JW_Sublink", SearchColumnValueType.String, "SubpathUrl2", "访问网址2")]
        SLSubpathUrl2,
        [AttachSearchColumnDataAttributes("JW_Sublink", SearchColumnValueType.String, "SubpathText3", "子链3")]
        SLSubpathText3,
        [AttachSearchColumnDataAttributes("JW_Sublink", SearchColumnValueType.String, "SubpathUrl3", "访问网址3")]
        SLSubpathUrl3,
        [AttachSearchColumnDataAttributes("JW_Sublink", SearchColumnValueType.String, "SubpathText4", "子链4")]
        SLSubpathText4,
        [AttachSearchColumnDataAttributes("JW_Sublink", SearchColumnValueType.String, "SubpathUrl4", "访问网址4")]
        SLSubpathUrl4,
        /// <summary>
        /// Status and pause follow the four pairs, so SLOnlineStatus is 53 and SLPause is 54.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Sublink", SearchColumnValueType.Int, "OnlineStatus", "子链审核状态")]
        SLOnlineStatus,
        [AttachSearchColumnDataAttributes("JW_Sublink", SearchColumnValueType.Int, "Pause", "子链启用/暂停")]
        SLPause,
        [AttachSearchColumnDataAttributes("JW_Sublink", SearchColumnValueType.String, "PName",  "推广计划名称")]
        SLPName,
        [AttachSearchColumnDataAttributes("JW_Sublink", SearchColumnValueType.String, "GName", "推广组名称")]
        SLGName,

        #endregion

        #region 高亮属性

        /// <summary>
        /// The highlight section has no content fields of its own, only plan name, group name,
        /// status and pause (57 to 60), listed in that order. Its status and pause labels are the
        /// same text as the sublink ones above, so only the JW_Highlight argument separates them.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Highlight", SearchColumnValueType.String, "PName", "推广计划名称")]
        HLPName,
        [AttachSearchColumnDataAttributes("JW_Highlight", SearchColumnValueType.String, "GName", "推广组名称")]
        HLGName,
        [AttachSearchColumnDataAttributes("JW_Highlight", SearchColumnValueType.Int, "OnlineStatus", "子链审核状态")]
        HLOnlineStatus,
        [AttachSearchColumnDataAttributes("JW_Highlight", SearchColumnValueType.Int, "Pause", "子链启用/暂停")]
        HLPause,


        #endregion

        #endregion

        #region 高级创意
        #region 文字创意

        /// <summary>
        /// Senior creatives start at 61. All twelve senior sections end with the same four fields,
        /// OnlineStatus, Pause, PName and GName, in that order, and all of them have Title, ShowUrl
        /// and TargetUrl. The columns in between vary by creative style.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_SeniorCss", SearchColumnValueType.String, "Title", "标题")]
        SCTitle,
        /// <summary>
        /// Three description columns, Desc1Text to Desc3Text, take values 62 to 64, whereas the
        /// plain JW_Idea section lists only Desc1.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_SeniorCss", SearchColumnValueType.String, "Desc1Text", "描述1")]
        SCDesc1Text,
        [AttachSearchColumnDataAttributes("JW_SeniorCss", SearchColumnValueType.String, "Desc2Text", "描述2")]
        SCDesc2Text,
        [AttachSearchColumnDataAttributes("JW_SeniorCss", SearchColumnValueType.String, "Desc3Text", "描述3")]
        SCDesc3Text,
        [AttachSearchColumnDataAttributes("JW_SeniorCss", SearchColumnValueType.String, "ShowUrl", "显示网址")]
        SCShowUrl,
        /// <summary>
        /// Senior sections name the landing address TargetUrl, while the keyword and idea sections
        /// use VisitUrl. Both carry the same label text, so only the field name shows the
        /// difference.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_SeniorCss", SearchColumnValueType.String, "TargetUrl", "访问网址")]
        SCTargetUrl,
        [AttachSearchColumnDataAttributes("JW_SeniorCss", SearchColumnValueType.Int, "OnlineStatus", "状态")]
        SCOnlineStatus,
        [AttachSearchColumnDataAttributes("JW_SeniorCss", SearchColumnValueType.Int, "Pause", "启用/暂停")]
        SCPause,
        [AttachSearchColumnDataAttributes("JW_SeniorCss", SearchColumnValueType.String, "PName", "推广计划名称")]
        SCPName,
        [AttachSearchColumnDataAttributes("JW_SeniorCss", SearchColumnValueType.String, "GName", "推广组名称")]
        SCGName,
        #endregion
        
        #region Android下载创意

        /// <summary>
        /// The Android download creative (71 to 80) puts an app name and an app description between
        /// Title and the URLs and a download address after them. Unlike the JW_Android section, it
        /// has no detail-page address.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_SeniorAndroid", SearchColumnValueType.String, "Title", "标题")]
        SATitle,
        [AttachSearchColumnDataAttributes("JW_SeniorAndroid", SearchColumnValueType.String, "AppnameH1", "App名称")]
        SAAppnameH1,
        [AttachSearchColumnDataAttributes("JW_SeniorAndroid", SearchColumnValueType.String, "AppdescText", "App描述")]
        SAAppdescText,
        [AttachSearchColumnDataAttributes("JW_SeniorAndroid", SearchColumnValueType.String, "ShowUrl", "显示网址")]
        SAShowUrl,
        [AttachSearchColumnDataAttributes("JW_SeniorAndroid", SearchColumnValueType.String, "TargetUrl", "访问网址")]
        SATargetUrl,
        /// <summary>
        /// The download address is the last content column before the shared tail, so
        /// SAAndroiddownloadUrl is 76 and SAOnlineStatus is 77.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_SeniorAndroid", SearchColumnValueType.String, "AndroiddownloadUrl", "下载地址")]
        SAAndroiddownloadUrl,
        [AttachSearchColumnDataAttributes("JW_SeniorAndroid", SearchColumnValueType.Int, "OnlineStatus", "状态")]
        SAOnlineStatus,
        [AttachSearchColumnDataAttributes("JW_SeniorAndroid", SearchColumnValueType.Int, "Pause", "启用/暂停")]
        SAPause,
        [AttachSearchColumnDataAttributes("JW_SeniorAndroid", SearchColumnValueType.String, "PName", "推广计划名称")]
        SAPName,
        [AttachSearchColumnDataAttributes("JW_SeniorAndroid", SearchColumnValueType.String, "GName", "推广组名称")]
        SAGName,
        
        #endregion

        #region 图片链接
        /// <summary>
        /// Image-link creatives (81 to 92) combine a single description with two sublink text and
        /// URL pairs, two pairs fewer than the account-level JW_Sublink section.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_SeniorImgLink", SearchColumnValueType.String, "Title", "标题")]
        SILTitle,
        [AttachSearchColumnDataAttributes("JW_SeniorImgLink", SearchColumnValueType.String, "DescText", "描述")]
        SILDescText,
        [AttachSearchColumnDataAttributes("JW_SeniorImgLink", SearchColumnValueType.String, "ShowUrl", "显示网址")]
        SILShowUrl,
        [AttachSearchColumnDataAttributes("JW_SeniorImgLink", SearchColumnValueType.String, "TargetUrl", "访问网址")]
        SILTargetUrl,
        /// <summary>
        /// SILSubpathText1 uses the same field name and label as SLSubpathText1. Their values, 85
        /// and 45, and their first arguments differ.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_SeniorImgLink", SearchColumnValueType.String, "SubpathText1", "子链1")]
        SILSubpathText1,
        [AttachSearchColumnDataAttributes("JW_SeniorImgLink", SearchColumnValueType.String, "SubpathUrl1", "访问网址1")]
        SILSubpathUrl1,
        [AttachSearchColumnDataAttributes("JW_SeniorImgLink", SearchColumnValueType.String, "SubpathText2", "子链2")]
        SILSubpathText2,
        [AttachSearchColumnDataAttributes("JW_SeniorImgLink", SearchColumnValueType.String, "SubpathUrl2", "访问网址2")]
        SILSubpathUrl2,
        [AttachSearchColumnDataAttributes("JW_SeniorImgLink", SearchColumnValueType.Int, "OnlineStatus", "状态")]
        SILOnlineStatus,
        [AttachSearchColumnDataAttributes("JW_SeniorImgLink", SearchColumnValueType.Int, "Pause", "启用/暂停")]
        SILPause,
        [AttachSearchColumnDataAttributes("JW_SeniorImgLink", SearchColumnValueType.String, "PName", "推广计划名称")]
        SILPName,
        [AttachSearchColumnDataAttributes("JW_SeniorImgLink", SearchColumnValueType.String, "GName", "推广组名称")]
        SILGName,

        #endregion

        #region 黄金展位创意
        /// <summary>
        /// The golden-booth creative is the largest section, with 29 members from 93 to 121. After
        /// the four head fields come three labels, H11, H12 and H13, each followed by three sublink
        /// text and URL pairs numbered by label and then by link; SubpathText23, for example, is
        /// the third link under the second label.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_SeniorGolden", SearchColumnValueType.String, "Title", "标题")]
        SGTitle,
        [AttachSearchColumnDataAttributes("JW_SeniorGolden", SearchColumnValueType.String, "DescText", "描述")]
        SGDescText,
        [AttachSearchColumnDataAttributes("JW_SeniorGolden", SearchColumnValueType.String, "ShowUrl", "显示网址")]
        SGShowUrl,
        [AttachSearchColumnDataAttributes("JW_SeniorGolden", SearchColumnValueType.String, "TargetUrl", "访问网址")]
        SGTargetUrl,
        /// <summary>
        /// SGH11 is 97, and each label block spans seven values: the label plus three text and URL
        /// pairs. That puts SGH12 at 104 and SGH13 at 111.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_SeniorGolden", SearchColumnValueType.String, "H11", "标签1")]
        SGH11,
        /// <summary>
        /// Within a block the order is text then URL for links 1 to 3. SGSubpathText11 is 98 and
        /// SGSubpathUrl11 is 99, which places SGSubpathUrl13 at 103, just before SGH12.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_SeniorGolden", SearchColumnValueType.String, "SubpathText11", "子链1-1")]
        SGSubpathText11,
        [AttachSearchColumnDataAttributes("JW_SeniorGolden", SearchColumnValueType.String, "SubpathUrl11", "访问网址1-1")]
        SGSubpathUrl11,
        [AttachSearchColumnDataAttributes("JW_SeniorGolden", SearchColumnValueType.String, "SubpathText12", "子链1-2")]
        SGSubpathText12,
        [AttachSearchColumnDataAttributes("JW_SeniorGolden", SearchColumnValueType.String, "SubpathUrl12", "访问网址1-2")]
        SGSubpathUrl12,
        [AttachSearchColumnDataAttributes("JW_SeniorGolden", SearchColumnValueType.String, "SubpathText13", "子链1-3")]
        SGSubpathText13,
        [AttachSearchColumnDataAttributes("JW_SeniorGolden", SearchColumnValueType.String, "SubpathUrl13", "访问网址1-3")]
        SGSubpathUrl13,
        [AttachSearchColumnDataAttributes("JW_SeniorGolden", SearchColumnValueType.String, "H12", "标签2")]
        SGH12,
        [AttachSearchColumnDataAttributes("JW_SeniorGolden", SearchColumnValueType.String, "SubpathText21", "子链2-1")]
        SGSubpathText21,
        [AttachSearchColumnDataAttributes("JW_SeniorGolden", SearchColumnValueType.String, "SubpathUrl21", "访问网址2-1")]
        SGSubpathUrl21,
        [AttachSearchColumnDataAttributes("JW_SeniorGolden", SearchColumnValueType.String, "SubpathText22", "子链2-2")]
        SGSubpathText22,
        [AttachSearchColumnDataAttributes("JW_SeniorGolden", SearchColumnValueType.String, "SubpathUrl22", "访问网址2-2")]
        SGSubpathUrl22,
        [AttachSearchColumnDataAttributes("JW_SeniorGolden", SearchColumnValueType.String, "SubpathText23", "子链2-3")]
        SGSubpathText23,
        [AttachSearchColumnDataAttributes("JW_SeniorGolden", SearchColumnValueType.String, "SubpathUrl23", "访问网址2-3")]
        SGSubpathUrl23,
        [AttachSearchColumnDataAttributes("JW_SeniorGolden", SearchColumnValueType.String, "H13", "标签3")]
        SGH13,
        [AttachSearchColumnDataAttributes("JW_SeniorGolden", SearchColumnValueType.String, "SubpathText31", "子链3-1")]
        SGSubpathText31,
        [AttachSearchColumnDataAttributes("JW_SeniorGolden", SearchColumnValueType.String, "SubpathUrl31", "访问网址3-1")]
        SGSubpathUrl31,
        [AttachSearchColumnDataAttributes("JW_SeniorGolden", SearchColumnValueType.String, "SubpathText32", "子链3-2")]
        SGSubpathText32,
        [AttachSearchColumnDataAttributes("JW_SeniorGolden", SearchColumnValueType.String, "SubpathUrl32", "访问网址3-2")]
        SGSubpathUrl32,
        [AttachSearchColumnDataAttributes("JW_SeniorGolden", SearchColumnValueType.String, "SubpathText33", "子链3-3")]
        SGSubpathText33,
        [AttachSearchColumnDataAttributes("JW_SeniorGolden", SearchColumnValueType.String, "SubpathUrl33", "访问网址3-3")]
        SGSubpathUrl33,
        /// <summary>
        /// The closing four golden members carry an extra A in their names, but their attributes
        /// use the same OnlineStatus, Pause, PName and GName fields as every other section.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_SeniorGolden", SearchColumnValueType.Int, "OnlineStatus", "状态")]
        SGAOnlineStatus,
        [AttachSearchColumnDataAttributes("JW_SeniorGolden", SearchColumnValueType.Int, "Pause", "启用/暂停")]
        SGAPause,
        [AttachSearchColumnDataAttributes("JW_SeniorGolden", SearchColumnValueType.String, "PName", "推广计划名称")]
        SGAPName,
        [AttachSearchColumnDataAttributes("JW_SeniorGolden", SearchColumnValueType.String, "GName", "推广组名称")]
        SGAGName,
        #endregion

        #region 应用下载推广创意(多App展示)
        /// <summary>
        /// The multi-app Android creative (122 to 134) has no description column. Instead it lists
        /// three app name and download URL pairs, numbered 1 to 3 in both the member name and the
        /// field name.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_SeniorAndroidMulti", SearchColumnValueType.String, "Title", "标题")]
        SAMTitle,
        [AttachSearchColumnDataAttributes("JW_SeniorAndroidMulti", SearchColumnValueType.String, "ShowUrl", "显示网址")]
        SAMShowUrl,
        [AttachSearchColumnDataAttributes("JW_SeniorAndroidMulti", SearchColumnValueType.String, "TargetUrl", "访问网址")]
        SAMTargetUrl,
        [AttachSearchColumnDataAttributes("JW_SeniorAndroidMulti", SearchColumnValueType.String, "Appname1H1", "App1名称")]
        SAMAppname1H1,
        /// <summary>
        /// Each app's name comes just before its download URL, so app n holds values 123 + 2n and
        /// 124 + 2n. For app 1 that gives 125 and 126.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_SeniorAndroidMulti", SearchColumnValueType.String, "AndroiddownloadUrl1", "App1下载地址")]
        SAMAndroiddownloadUrl1,
        [AttachSearchColumnDataAttributes("JW_SeniorAndroidMulti", SearchColumnValueType.String, "Appname2H1", "App2名称")]
        SAMAppname2H1,
        [AttachSearchColumnDataAttributes("JW_SeniorAndroidMulti", SearchColumnValueType.String, "AndroiddownloadUrl2", "App2下载地址")]
        SAMAndroiddownloadUrl2,
        [AttachSearchColumnDataAttributes("JW_SeniorAndroidMulti", SearchColumnValueType.String, "Appname3H1", "App3名称")]
        SAMAppname3H1,
        [AttachSearchColumnDataAttributes("JW_SeniorAndroidMulti", SearchColumnValueType.String, "AndroiddownloadUrl3", "App3下载地址")]
        SAMAndroiddownloadUrl3,
        [AttachSearchColumnDataAttributes("JW_SeniorAndroidMulti", SearchColumnValueType.Int, "OnlineStatus", "状态")]
        SAMOnlineStatus,
        [AttachSearchColumnDataAttributes("JW_SeniorAndroidMulti", SearchColumnValueType.Int, "Pause", "启用/暂停")]
        SAMPause,
        [AttachSearchColumnDataAttributes("JW_SeniorAndroidMulti", SearchColumnValueType.String, "PName", "推广计划名称")]
        SAMPName,
        [AttachSearchColumnDataAttributes("JW_SeniorAndroidMulti", SearchColumnValueType.String, "GName", "推广组名称")]
        SAMGName,
        #endregion
        
        #region 汽车案例创意
        /// <summary>
        /// The booth creative (135 to 150) has three product blocks, each holding a name (SubpathH1
        /// plus the product number), a description (SubpathText) and a URL (SubpathUrl). It shares
        /// field names such as SubpathText1 with JW_Sublink and JW_SeniorImgLink, but under a
        /// different first argument and label.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_SeniorBooth", SearchColumnValueType.String, "Title", "标题")]
        SBTitle,
        [AttachSearchColumnDataAttributes("JW_SeniorBooth", SearchColumnValueType.String, "ShowUrl", "显示网址")]
        SBShowUrl,
        [AttachSearchColumnDataAttributes("JW_SeniorBooth", SearchColumnValueType.String, "TargetUrl", "访问网址")]
        SBTargetUrl,
        [AttachSearchColumnDataAttributes("JW_SeniorBooth", SearchColumnValueType.String, "SubpathH11", "产品1名称")]
        SBSubpathH11,
        [AttachSearchColumnDataAttributes("JW_SeniorBooth", SearchColumnValueType.String, "SubpathText1", "产品1描述")]
        SBSubpathText1,
        [AttachSearchColumnDataAttributes("JW_SeniorBooth", SearchColumnValueType.String, "SubpathUrl1", "产品1访问网址")]
        SBSubpathUrl1,
        [AttachSearchColumnDataAttributes("JW_SeniorBooth", SearchColumnValueType.String, "SubpathH12", "产品2名称")]
        SBSubpathH12,
        [AttachSearchColumnDataAttributes("JW_SeniorBooth", SearchColumnValueType.String, "SubpathText2", "产品2描述")]
        SBSubpathText2,
        [AttachSearchColumnDataAttributes("JW_SeniorBooth", SearchColumnValueType.String, "SubpathUrl2", "产品2访问网址")]
        SBSubpathUrl2,
        [AttachSearchColumnDataAttributes("JW_SeniorBooth", SearchColumnValueType.String, "SubpathH13", "产品3名称")]
        SBSubpathH13,
        [AttachSearchColumnDataAttributes("JW_SeniorBooth", SearchColumnValueType.String, "SubpathText3", "产品3描述")]
        SBSubpathText3,
        [AttachSearchColumnDataAttributes("JW_SeniorBooth", SearchColumnValueType.String, "SubpathUrl3", "产品3访问网址")]
        SBSubpathUrl3,
        /// <summary>
        /// SBOnlineStatus is 147, right after the three three-field product blocks that fill 138 to
        /// 146.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_SeniorBooth", SearchColumnValueType.Int, "OnlineStatus", "状态")]
        SBOnlineStatus,
        [AttachSearchColumnDataAttributes("JW_SeniorBooth", SearchColumnValueType.Int, "Pause", "启用/暂停")]
        SBPause,
        [AttachSearchColumnDataAttributes("JW_SeniorBooth", SearchColumnValueType.String, "PName", "推广计划名称")]
        SBPName,
        [AttachSearchColumnDataAttributes("JW_SeniorBooth", SearchColumnValueType.String, "GName", "推广组名称")]
        SBGName,
        #endregion

        #region 汽车店铺创意
        /// <summary>
        /// The banner creative (151 to 164) keeps only an H1 and a URL for each of its three
        /// sublinks and has no text column. Here SubpathH11 is labelled as a sublink, while in
        /// JW_SeniorBooth the same field is labelled as a product name.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_SeniorBanner", SearchColumnValueType.String, "Title", "标题")]
        SBaTitle,
        [AttachSearchColumnDataAttributes("JW_SeniorBanner", SearchColumnValueType.String, "DescText", "描述")]
        SBaDescText,
        [AttachSearchColumnDataAttributes("JW_SeniorBanner", SearchColumnValueType.String, "ShowUrl", "显示网址")]
        SBaShowUrl,
        [AttachSearchColumnDataAttributes("JW_SeniorBanner", SearchColumnValueType.String, "TargetUrl", "访问网址")]
        SBaTargetUrl,
        /// <summary>
        /// SBaSubpathH11 at 155 is followed directly by SBaSubpathUrl1 at 156, so each sublink
        /// takes two values, not the three a product takes in JW_SeniorBooth.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_SeniorBanner", SearchColumnValueType.String, "SubpathH11", "子链1")]
        SBaSubpathH11,
        [AttachSearchColumnDataAttributes("JW_SeniorBanner", SearchColumnValueType.String, "SubpathUrl1", "子链1网址")]
        SBaSubpathUrl1,
        [AttachSearchColumnDataAttributes("JW_SeniorBanner", SearchColumnValueType.String, "SubpathH12", "子链2")]
        SBaSubpathH12,
        [AttachSearchColumnDataAttributes("JW_SeniorBanner", SearchColumnValueType.String, "SubpathUrl2", "子链2网址")]
        SBaSubpathUrl2,
        [AttachSearchColumnDataAttributes("JW_SeniorBanner", SearchColumnValueType.String, "SubpathH13", "子链3")]
        SBaSubpathH13,
        [AttachSearchColumnDataAttributes("JW_SeniorBanner", SearchColumnValueType.String, "SubpathUrl3", "子链3网址")]
        SBaSubpathUrl3,
        [AttachSearchColumnDataAttributes("JW_SeniorBanner", SearchColumnValueType.Int, "OnlineStatus", "状态")]
        SBaOnlineStatus,
        [AttachSearchColumnDataAttributes("JW_SeniorBanner", SearchColumnValueType.Int, "Pause", "启用/暂停")]
        SBaPause,
        [AttachSearchColumnDataAttributes("JW_SeniorBanner", SearchColumnValueType.String, "PName", "推广计划名称")]
        SBaPName,
        [AttachSearchColumnDataAttributes("JW_SeniorBanner", SearchColumnValueType.String, "GName", "推广组名称")]
        SBaGName,
        #endregion

        #region 汽车预约创意
        /// <summary>
        /// The booking creative (165 to 181) gives each of three products a name, a price and a
        /// URL. The SubpathPrice fields are declared String, unlike the Double fields KPrice,
        /// GPrice and PBudget, so the attribute types these prices as text.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_SeniorBooking", SearchColumnValueType.String, "Title", "标题")]
        SbkTitle,
        [AttachSearchColumnDataAttributes("JW_SeniorBooking", SearchColumnValueType.String, "DescText", "描述")]
        SBkDescText,
        [AttachSearchColumnDataAttributes("JW_SeniorBooking", SearchColumnValueType.String, "ShowUrl", "显示网址")]
        SBkShowUrl,
        [AttachSearchColumnDataAttributes("JW_SeniorBooking", SearchColumnValueType.String, "TargetUrl", "访问网址")]
        SBkTargetUrl,
        [AttachSearchColumnDataAttributes("JW_SeniorBooking", SearchColumnValueType.String, "SubpathH11", "产品1名称")]
        SBkSubpathH11,
        [AttachSearchColumnDataAttributes("JW_SeniorBooking", SearchColumnValueType.String, "SubpathPrice1", "产品1价格")]
        SBkSubpathPrice1,
        [AttachSearchColumnDataAttributes("JW_SeniorBooking", SearchColumnValueType.String, "SubpathUrl1", "产品1网址")]
        SBkSubpathUrl1,
        [AttachSearchColumnDataAttributes("JW_SeniorBooking", SearchColumnValueType.String, "SubpathH12", "产品2名称")]
        SBkSubpathH12,
        [AttachSearchColumnDataAttributes("JW_SeniorBooking", SearchColumnValueType.String, "SubpathPrice2", "产品2价格")]
        SBkSubpathPrice2,
        [AttachSearchColumnDataAttributes("JW_SeniorBooking", SearchColumnValueType.String, "SubpathUrl2", "产品2网址")]
        SBkSubpathUrl2,
        [AttachSearchColumnDataAttributes("JW_SeniorBooking", SearchColumnValueType.String, "SubpathH13", "产品3名称")]
        SBkSubpathH13,
        [AttachSearchColumnDataAttributes("JW_SeniorBooking", SearchColumnValueType.String, "SubpathPrice3", "产品3价格")]
        SBkSubpathPrice3,
        [AttachSearchColumnDataAttributes("JW_SeniorBooking", SearchColumnValueType.String, "SubpathUrl3", "产品3网址")]
        SBkSubpathUrl3,
        [AttachSearchColumnDataAttributes("JW_SeniorBooking", SearchColumnValueType.Int, "OnlineStatus", "状态")]
        SBkOnlineStatus,
        [AttachSearchColumnDataAttributes("JW_SeniorBooking", SearchColumnValueType.Int, "Pause", "启用/暂停")]
        SBkPause,
        [AttachSearchColumnDataAttributes("JW_SeniorBooking", SearchColumnValueType.String, "PName", "推广计划名称")]
        SBkPName,
        [AttachSearchColumnDataAttributes("JW_SeniorBooking", SearchColumnValueType.String, "GName", "推广组名称")]
        SBkGName,
        #endregion

        #region 汽车详情页创意
        /// <summary>
        /// The detail creative (182 to 195) pairs each product's H1 field with an H1Des description
        /// and has no per-product URL. ShowUrl and TargetUrl are its only addresses.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_SeniorDetail", SearchColumnValueType.String, "Title", "标题")]
        SDTitle,
        [AttachSearchColumnDataAttributes("JW_SeniorDetail", SearchColumnValueType.String, "DescText", "描述")]
        SDDescText,
        [AttachSearchColumnDataAttributes("JW_SeniorDetail", SearchColumnValueType.String, "ShowUrl", "显示网址")]
        SDShowUrl,
        [AttachSearchColumnDataAttributes("JW_SeniorDetail", SearchColumnValueType.String, "TargetUrl", "访问网址")]
        SDTargetUrl,
        /// <summary>
        /// SDSubpathH11 (186) and SDSubpathH1Des1 (187) form the first product block. With two
        /// fields per block, the three blocks end at 191.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_SeniorDetail", SearchColumnValueType.String, "SubpathH11", "产品1信息")]
        SDSubpathH11,
        [AttachSearchColumnDataAttributes("JW_SeniorDetail", SearchColumnValueType.String, "SubpathH1Des1", "产品1描述")]
        SDSubpathH1Des1,
        [AttachSearchColumnDataAttributes("JW_SeniorDetail", SearchColumnValueType.String, "SubpathH12", "产品2信息")]
        SDSubpathH12,
        [AttachSearchColumnDataAttributes("JW_SeniorDetail", SearchColumnValueType.String, "SubpathH1Des2", "产品2描述")]
        SDSubpathH1Des2,
        [AttachSearchColumnDataAttributes("JW_SeniorDetail", SearchColumnValueType.String, "SubpathH13", "产品3信息")]
        SDSubpathH13,
        [AttachSearchColumnDataAttributes("JW_SeniorDetail", SearchColumnValueType.String, "SubpathH1Des3", "产品3描述")]
        SDSubpathH1Des3,
        [AttachSearchColumnDataAttributes("JW_SeniorDetail", SearchColumnValueType.Int, "OnlineStatus", "状态")]
        SDOnlineStatus,
        [AttachSearchColumnDataAttributes("JW_SeniorDetail", SearchColumnValueType.Int, "Pause", "启用/暂停")]
        SDPause,
        [AttachSearchColumnDataAttributes("JW_SeniorDetail", SearchColumnValueType.String, "PName", "推广计划名称")]
        SDPName,
        [AttachSearchColumnDataAttributes("JW_SeniorDetail", SearchColumnValueType.String, "GName", "推广组名称")]
        SDGName,
        #endregion

        #region 猎手频道创意
        /// <summary>
        /// The hunter creative (196 to 204) is the smallest senior section, with nine members. Its
        /// only extra field is H11, labelled as a prompt line here but as a tag in JW_SeniorGolden.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_SeniorHunter", SearchColumnValueType.String, "Title", "标题")]
        SHTitle,
        [AttachSearchColumnDataAttributes("JW_SeniorHunter", SearchColumnValueType.String, "DescText", "描述")]
        SHDescText,
        [AttachSearchColumnDataAttributes("JW_SeniorHunter", SearchColumnValueType.String, "ShowUrl", "显示网址")]
        SHShowUrl,
        [AttachSearchColumnDataAttributes("JW_SeniorHunter", SearchColumnValueType.String, "TargetUrl", "访问网址")]
        SHTargetUrl,
        [AttachSearchColumnDataAttributes("JW_SeniorHunter", SearchColumnValueType.String, "H11", "提示语")]
        SHH11,
        [AttachSearchColumnDataAttributes("JW_SeniorHunter", SearchColumnValueType.Int, "OnlineStatus", "状态")]
        SHOnlineStatus,
        [AttachSearchColumnDataAttributes("JW_SeniorHunter", SearchColumnValueType.Int, "Pause", "启用/暂停")]
        SHPause,
        [AttachSearchColumnDataAttributes("JW_SeniorHunter", SearchColumnValueType.String, "PName", "推广计划名称")]
        SHPName,
        [AttachSearchColumnDataAttributes("JW_SeniorHunter", SearchColumnValueType.String, "GName", "推广组名称")]
        SHGName,
        #endregion

        #region IOS下载创意
        /// <summary>
        /// The iOS download creative (205 to 214) mirrors the Android download creative member for
        /// member, with IosdownloadUrl in place of AndroiddownloadUrl, so both have ten members in
        /// the same order.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_SeniorIos", SearchColumnValueType.String, "Title", "标题")]
        SIOSTitle,
        [AttachSearchColumnDataAttributes("JW_SeniorIos", SearchColumnValueType.String, "AppnameH1", "App名称")]
        SIOSAppnameH1,
        [AttachSearchColumnDataAttributes("JW_SeniorIos", SearchColumnValueType.String, "AppdescText", "App描述")]
        SIOSAppdescText,
        [AttachSearchColumnDataAttributes("JW_SeniorIos", SearchColumnValueType.String, "ShowUrl", "显示网址")]
        SIOSShowUrl,
        [AttachSearchColumnDataAttributes("JW_SeniorIos", SearchColumnValueType.String, "TargetUrl", "访问网址")]
        SIOSTargetUrl,
        /// <summary>
        /// SIOSIosdownloadUrl is 210, five after SIOSTitle, which matches the offset of
        /// SAAndroiddownloadUrl from SATitle (71 to 76).
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_SeniorIos", SearchColumnValueType.String, "IosdownloadUrl", "App下载地址")]
        SIOSIosdownloadUrl,
        [AttachSearchColumnDataAttributes("JW_SeniorIos", SearchColumnValueType.Int, "OnlineStatus", "状态")]
        SIOSOnlineStatus,
        [AttachSearchColumnDataAttributes("JW_SeniorIos", SearchColumnValueType.Int, "Pause", "启用/暂停")]
        SIOSPause,
        [AttachSearchColumnDataAttributes("JW_SeniorIos", SearchColumnValueType.String, "PName", "推广计划名称")]
        SIOSPName,
        [AttachSearchColumnDataAttributes("JW_SeniorIos", SearchColumnValueType.String, "GName", "推广组名称")]
        SIOSGName,
        #endregion

        #region IOS下载创意(多App展示)
        /// <summary>
        /// The multi-app iOS creative mirrors the multi-app Android section, with IosdownloadUrl1
        /// to IosdownloadUrl3 in place of the Android URLs. It has 13 members, from 215 to 227.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_SeniorIosMulti", SearchColumnValueType.String, "Title", "标题")]
        SIMTitle,
        [AttachSearchColumnDataAttributes("JW_SeniorIosMulti", SearchColumnValueType.String, "ShowUrl", "显示网址")]
        SIMShowUrl,
        [AttachSearchColumnDataAttributes("JW_SeniorIosMulti", SearchColumnValueType.String, "TargetUrl", "访问网址")]
        SIMTargetUrl,
        [AttachSearchColumnDataAttributes("JW_SeniorIosMulti", SearchColumnValueType.String, "Appname1H1", "App1名称")]
        SIMAppname1H1,
        [AttachSearchColumnDataAttributes("JW_SeniorIosMulti", SearchColumnValueType.String, "IosdownloadUrl1", "App1下载地址")]
        SIMIosdownloadUrl1,
        [AttachSearchColumnDataAttributes("JW_SeniorIosMulti", SearchColumnValueType.String, "Appname2H1", "App2名称")]
        SIMAppname2H1,
        [AttachSearchColumnDataAttributes("JW_SeniorIosMulti", SearchColumnValueType.String, "IosdownloadUrl2", "App2下载地址")]
        SIMIosdownloadUrl2,
        [AttachSearchColumnDataAttributes("JW_SeniorIosMulti", SearchColumnValueType.String, "Appname3H1", "App3名称")]
        SIMAppname3H1,
        [AttachSearchColumnDataAttributes("JW_SeniorIosMulti", SearchColumnValueType.String, "IosdownloadUrl3", "App3下载地址")]
        SIMIosdownloadUrl3,
        [AttachSearchColumnDataAttributes("JW_SeniorIosMulti", SearchColumnValueType.Int, "OnlineStatus", "状态")]
        SIMOnlineStatus,
        [AttachSearchColumnDataAttributes("JW_SeniorIosMulti", SearchColumnValueType.Int, "Pause", "启用/暂停")]
        SIMPause,
        [AttachSearchColumnDataAttributes("JW_SeniorIosMulti", SearchColumnValueType.String, "PName", "推广计划名称")]
        SIMPName,
        /// <summary>
        /// SIMGName is the last member, so the highest value is 227 and the enum holds 228 members.
        /// A member appended after it takes 228 without moving any existing value, unlike one
        /// inserted earlier.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_SeniorIosMulti", SearchColumnValueType.String, "GName", "推广组名称")]
        SIMGName,
        #endregion
        #endregion
    }
}
