/*
 * Defines the shared enumerations of the editor domain: codes for scheduling, tasks, data levels,
 * idea styles, templates, match types, online states, change tags, platforms and login kinds. Most
 * members carry an AttachBinderData attribute holding a Chinese label string, while five enums and
 * the image members of EDataType have none. Several enums give one numeric value extra names, and
 * related enums number the same kind differently. Values must therefore move between enums by name
 * or by the offsets noted here, not by a plain cast.
 */
namespace Editor.Domain.CommEnum
{
    using Pro.Common;

    /// <summary>
    /// Here enable is 1 and pause is 0, the reverse of EPause, so casting one enum to the other
    /// flips the meaning; default(EScheduleValue) is pause.
    /// </summary>
    public enum EScheduleValue
    {
        [AttachBinderData("投放")]
        enable = 1,
        [AttachBinderData("暂停投放")]
        pause = 0
    }

    public enum EChildStatus
    {
        [AttachBinderData("已修改")]
        Changed = 1,
        [AttachBinderData("默认")]
        Default = 0
    }

    /// <summary>
    /// The shape matches ERepeatStatus: Default 0, PC 1, Mobile 2.
    /// </summary>
    public enum EConflictsStatus
    {
        [AttachBinderData("PC冲突")]
        PCConflict = 1,
        [AttachBinderData("Mobile冲突")]
        MobileConflict = 2,
        [AttachBinderData("默认")]
        Default = 0
    }

    /// <summary>
    /// Values run 0 to 10 without gaps, with Custom last; a zero-initialized value reads as None.
    /// </summary>
    public enum EReportDateType
    {
        [AttachBinderData("无")]
        None = 0,
        [AttachBinderData("今天")]
        Today = 1,
        [AttachBinderData("昨天")]
        Yesterday = 2,
        [AttachBinderData("最近三天")]
        LastThreeDay = 3,
        [AttachBinderData("最近七天")]
        LastSevenDay = 4,
        [AttachBinderData("最近三十天")]
        LastThirtyDay = 5,
        [AttachBinderData("本周")]
        CurrentWeek = 6,
        [AttachBinderData("本月")]
        CurrentMonth = 7,
        [AttachBinderData("上周")]
        LastWeek = 8,
        [AttachBinderData("上月")]
        LastMonth = 9,
        [AttachBinderData("自定义")]
        Custom = 10
    }

    public enum EDBType
    {
        [AttachBinderData("编辑器数据库")]
        EditorDB = 0,
        [AttachBinderData("报告数据库")]
        EditorReport = 1,
        [AttachBinderData("用户数据库")]
        EditorUser = 2
    }

    /// <summary>
    /// pause is 1 and enable is 0, so default(EPause) is enable.
    /// </summary>
    public enum EPause
    {
        [AttachBinderData("暂停")]
        pause = 1,
        [AttachBinderData("启用")]
        enable = 0,
        /// <summary>
        /// PauseAll and EPause are aliases of pause with the value 1: they compare equal to it,
        /// cannot stand beside it as separate case labels in one switch, and ToString on 1 may
        /// return any of the three names.
        /// </summary>
        [AttachBinderData("暂停")]
        PauseAll = pause,
        [AttachBinderData("暂停")]
        EPause = pause
    }

    public enum ETaskType
    {
        [AttachBinderData("无")]
        None = 0,
        [AttachBinderData("上传")]
        Upload = 1,
        [AttachBinderData("下载")]
        Download = 2,
        [AttachBinderData("导入")]
        Import = 3,
        [AttachBinderData("导出")]
        Export = 4,
        [AttachBinderData("编辑")]
        Edit = 5
    }

    /// <summary>
    /// Values rise with progress (NotStart 0, Start 1, End 2), so an unset status reads as
    /// NotStart.
    /// </summary>
    public enum ETaskStatus
    {
        [AttachBinderData("未开始")]
        NotStart = 0,
        [AttachBinderData("已开始")]
        Start = 1,
        [AttachBinderData("已结束")]
        End = 2
    }

    public enum ERepeatStatus
    {
        [AttachBinderData("PC重复")]
        PCRepeat = 1,
        [AttachBinderData("Mobile重复")]
        MobileRepeat = 2,
        [AttachBinderData("默认")]
        Default = 0
    }

    /// <summary>
    /// This enum has no labels; the steps are numbered 0 to 2 in the order Edit, Check, Work.
    /// </summary>
    public enum EBatchStep
    {
        Edit = 0,
        Check = 1,
        Work = 2
    }

    /// <summary>
    /// This enum has no labels either; Success is 0 and therefore the default value.
    /// </summary>
    public enum EDownloadResult
    {
        Success = 0,
        Fail = 1,
        RollBack = 2
    }

    /// <summary>
    /// Values 1 to 5 are levels from account down to keyword, 6 to 10 are extension idea kinds and
    /// 11 to 22 are senior idea kinds; NONE 0 is the default.
    /// </summary>
    public enum EDataType
    {
        [AttachBinderData("无效")]
        NONE = 0,
        [AttachBinderData("账户")]
        Account = 1,
        [AttachBinderData("推广计划")]
        Plan = 2,
        [AttachBinderData("推广组")]
        Group = 3,
        [AttachBinderData("创意")]
        Idea = 4,
        [AttachBinderData("关键词")]
        Keyword = 5,

        /// <summary>
        /// From here each value is the matching EExpandIdea value plus 6; for example,
        /// EExpandIdea.Highlight 4 becomes 10.
        /// </summary>
        [AttachBinderData("Android推广App")]
        Android = 6,
        [AttachBinderData("IOS推广App")]
        Ios = 7,
        [AttachBinderData("推广电话")]
        Phone = 8,
        [AttachBinderData("推广子链")]
        Sublink = 9,
        [AttachBinderData("亮点")]
        Highlight = 10,

        /// <summary>
        /// Each value here is the matching ESeniorIdea value plus 11; for example,
        /// ESeniorIdea.SeniorHunter 11 becomes 22.
        /// </summary>
        [AttachBinderData("图文混排")]
        SeniorCss = 11,
        [AttachBinderData("Android-App强样式")]
        SeniorAndroid = 12,
        [AttachBinderData("图文双子链")]
        SeniorImgLink = 13,
        [AttachBinderData("黄金地带")]
        SeniorGolden = 14,
        [AttachBinderData("Android多APP")]
        SeniorAndroidMulti = 15,
        [AttachBinderData("爆款展台")]
        SeniorBooth = 16,
        [AttachBinderData("星云横幅")]
        SeniorBanner = 17,
        [AttachBinderData("服务预订")]
        SeniorBooking = 18,
        [AttachBinderData("产品详情")]
        SeniorDetail = 19,
        [AttachBinderData("IOS-App强样式")]
        SeniorIos = 20,
        [AttachBinderData("IOS多APP")]
        SeniorIosMulti = 21,
        [AttachBinderData("猎户")]
        SeniorHunter = 22,

        /// <summary>
        /// The next members are aliases sharing the value of Account, Plan or Group, so parsing any
        /// of these names yields the base value, and ToString on that value may return any of its
        /// names.
        /// </summary>
        [AttachBinderData("推广计划")]
        Campaign = Plan,
        [AttachBinderData("推广计划")]
        AdPlan = Plan,
        [AttachBinderData("推广计划")]
        Menu = Plan,
        [AttachBinderData("推广组")]
        Unit = Group,
        [AttachBinderData("推广组")]
        AdGroup = Group,
        [AttachBinderData("推广组")]
        Adgroup = Group,
        [AttachBinderData("账户")]
        Pty = Account,
        [AttachBinderData("账户")]
        AnyCity = Account,
        [AttachBinderData("账户")]
        BianXian = Account,
        [AttachBinderData("推广计划")]
        BiaoTi = Plan,
        [AttachBinderData("推广组")]
        MiaoShu = Group,

        /// <summary>
        /// Image members carry no label and equal 100 plus their base member: AndroidImage 106
        /// pairs with Android 6, SeniorImage 111 with SeniorCss 11, and SeniorIosMultiImage 121
        /// with SeniorIosMulti 21.
        /// </summary>
        AndroidImage = 106,
        IosImage = 107,
        SeniorImage = 111,
        SeniorAndroidImage = 112,
        SeniorImgLinkImage = 113,
        SeniorGoldenImage = 114,
        SeniorAndroidMultiImage = 115,
        SeniorBoothImage = 116,
        SeniorBannerImage = 117,
        SeniorBookingImage = 118,
        SeniorDetailImage = 119,
        SeniorIosImage = 120,
        SeniorIosMultiImage = 121
    }

    /// <summary>
    /// Values act as bits (IOS 1, Android 2, Other 4), and each combined member is their bitwise
    /// OR: IOS | Android = 3 = IOS_Android, and all three give 7. Members are listed out of numeric
    /// order, and the enum has no Flags attribute.
    /// </summary>
    public enum EAdPlatformOS
    {
        [AttachBinderData("IOS")]
        IOS = 1,
        [AttachBinderData("Android")]
        Android = 2,
        [AttachBinderData("其他")]
        Other = 4,
        [AttachBinderData("IOS/Android")]
        IOS_Android = 3,
        [AttachBinderData("IOS/其他")]
        IOS_Other = 5,
        [AttachBinderData("Android/其他")]
        Android_Other = 6,
        [AttachBinderData("IOS/Android/其他")]
        IOS_Android_Other = 7
    }

    public enum EExportFileType
    {
        [AttachBinderData("CSV格式")]
        CSV = 0,
        [AttachBinderData("JBK格式")]
        JBK = 1
    }

    /// <summary>
    /// Small 0 is the default selection.
    /// </summary>
    public enum EExportSelectType
    {
        [AttachBinderData("账户结构")]
        Small = 0,
        [AttachBinderData("基本结构")]
        Basic = 1,
        [AttachBinderData("全部结构")]
        All = 2
    }

    /// <summary>
    /// This enum is zero-based, whereas the matching EDataType members start at 6.
    /// </summary>
    public enum EExpandIdea
    {
        [AttachBinderData("Android推广App")]
        Android = 0,
        [AttachBinderData("IOS推广App")]
        Ios = 1,
        [AttachBinderData("推广电话")]
        Phone = 2,
        [AttachBinderData("推广子链")]
        Sublink = 3,
        [AttachBinderData("亮点")]
        Highlight = 4
    }

    /// <summary>
    /// This enum is zero-based; EDataType uses these values plus 11, and ETemplateType uses
    /// unrelated codes.
    /// </summary>
    public enum ESeniorIdea
    {
        [AttachBinderData("图文混排")]
        SeniorCss = 0,
        [AttachBinderData("Android-App强样式")]
        SeniorAndroid = 1,
        [AttachBinderData("图文双子链")]
        SeniorImgLink = 2,
        [AttachBinderData("黄金地带")]
        SeniorGolden = 3,
        [AttachBinderData("Android多APP")]
        SeniorAndroidMulti = 4,
        [AttachBinderData("爆款展台")]
        SeniorBooth = 5,
        [AttachBinderData("星云横幅")]
        SeniorBanner = 6,
        [AttachBinderData("服务预订")]
        SeniorBooking = 7,
        [AttachBinderData("产品详情")]
        SeniorDetail = 8,
        [AttachBinderData("IOS-App强样式")]
        SeniorIos = 9,
        [AttachBinderData("IOS多APP")]
        SeniorIosMulti = 10,
        [AttachBinderData("猎户")]
        SeniorHunter = 11
    }

    /// <summary>
    /// These codes differ from those of EDataType and ESeniorIdea, so map between the enums by
    /// name. Extension kinds sit near a thousand: Highlight 0x3e8 = 1000, Android 1001, Phone 1002,
    /// Sublink 1003 and Ios 0x3ed = 1005. Senior kinds use 10, 11, 12 and 14, then 0x70 to 0x80,
    /// which is 112 to 128, with SeniorHunter 126 before SeniorIos 127.
    /// </summary>
    public enum ETemplateType
    {
        [AttachBinderData("普通创意")]
        Idea = 0,
        [AttachBinderData("Android推广App")]
        Android = 0x3e9,
        [AttachBinderData("IOS推广App")]
        Ios = 0x3ed,
        [AttachBinderData("推广电话")]
        Phone = 0x3ea,
        [AttachBinderData("推广子链")]
        Sublink = 0x3eb,
        [AttachBinderData("亮点")]
        Highlight = 0x3e8,
        [AttachBinderData("图文混排")]
        SeniorCss = 10,
        [AttachBinderData("Android-App强样式")]
        SeniorAndroid = 11,
        [AttachBinderData("图文双子链")]
        SeniorImgLink = 12,
        [AttachBinderData("黄金地带")]
        SeniorGolden = 14,
        [AttachBinderData("Android多APP")]
        SeniorAndroidMulti = 0x70,
        [AttachBinderData("爆款展台")]
        SeniorBooth = 0x74,
        [AttachBinderData("星云横幅")]
        SeniorBanner = 0x75,
        [AttachBinderData("服务预订")]
        SeniorBooking = 0x76,
        [AttachBinderData("产品详情")]
        SeniorDetail = 0x77,
        [AttachBinderData("猎户")]
        SeniorHunter = 0x7e,
        [AttachBinderData("IOS-App强样式")]
        SeniorIos = 0x7f,
        [AttachBinderData("IOS多APP")]
        SeniorIosMulti = 0x80
    }

    /// <summary>
    /// Values run 0 to 14 without gaps; the repeat-keyword filters are scoped to account 10, plan
    /// 11, group 12 and template 14.
    /// </summary>
    public enum ETemplateSearch
    {
        [AttachBinderData("高级模板")]
        Advance = 0,
        [AttachBinderData("全部数据")]
        All = 1,
        [AttachBinderData("本地未发布的数据")]
        UnUpload = 2,
        [AttachBinderData("本地未发布的数据(包含子级修改)")]
        UnUploadWithChild = 3,
        [AttachBinderData("有错误的数据")]
        Error = 4,
        [AttachBinderData("不含通配符的创意")]
        NoWildcards = 5,
        [AttachBinderData("有效关键词为空的推广组")]
        EffectiveKeywordEmpty = 6,
        [AttachBinderData("关键词为空的推广组")]
        KeywordEmpty = 7,
        [AttachBinderData("有效创意为空的推广组")]
        EffectiveIdeaEmpty = 8,
        [AttachBinderData("创意为空的推广组")]
        IdeaEmpty = 9,
        [AttachBinderData("账户内重复的关键词")]
        KeywordRepeatAccount = 10,
        [AttachBinderData("计划内重复的关键词")]
        KeywordRepeatPlan = 11,
        [AttachBinderData("推广组内重复的关键词")]
        KeywordRepeatGroup = 12,
        [AttachBinderData("自定义模板")]
        CustomTemplate = 13,
        [AttachBinderData("模板-重复关键词")]
        KeywordRepeatTemplate = 14
    }

    /// <summary>
    /// The values are 0, 1, 2, 8 and 9, leaving a gap, so they cannot serve as a dense array index.
    /// </summary>
    public enum EMatchType
    {
        [AttachBinderData("精确匹配")]
        Exacet = 0,
        [AttachBinderData("短语-核心包含")]
        PhraseCore = 1,
        [AttachBinderData("广泛匹配")]
        Broad = 2,
        [AttachBinderData("短语-同义包含")]
        PhraseSynonymous = 8,
        [AttachBinderData("短语-精确包含")]
        PhraseExact = 9
    }

    /// <summary>
    /// Values step by tens from 10 to 50, and none is 0, so default(EPostionType) is not a named
    /// member.
    /// </summary>
    public enum EPostionType
    {
        [AttachBinderData("左")]
        Left = 10,
        [AttachBinderData("右")]
        Right = 20,
        [AttachBinderData("无")]
        None = 30,
        [AttachBinderData("查看中")]
        Looking = 40,
        [AttachBinderData("--")]
        Unknow = 50
    }

    public enum EShowProb
    {
        [AttachBinderData("优选")]
        Preferred = 1,
        [AttachBinderData("轮选")]
        Alternate = 0
    }

    /// <summary>
    /// Codes group by level in hundreds: account 0 to 100, plan 200 to 0xcc (204), group 300 to
    /// 0x12e (302), keyword 400 to 0x193 (403), idea 500 to 0x1f7 (503) and template 600 to 0x25d
    /// (605). None is 9999, and the token and quota states are 0x2710 (10000) and 0x2711 (10001).
    /// Because Account_Delete is 0, an unset value reads as that state.
    /// </summary>
    public enum EOnlineStatus
    {
        [AttachBinderData("-")]
        None = 9999,
        [AttachBinderData("登录授权过期")]
        TokenExpire = 0x2710,
        [AttachBinderData("配额不足")]
        NotEnoughQuota = 0x2711,
        [AttachBinderData("物理删除/被停用")]
        Account_Delete = 0,
        [AttachBinderData("用户暂未生效")]
        Account_NotValid = 1,
        [AttachBinderData("被暂停")]
        Account_Paused = 2,
        [AttachBinderData("资质文件尚未提交")]
        Account_Notsubmitted = 10,
        [AttachBinderData("审核被拒绝")]
        Account_Rejected = 11,
        [AttachBinderData("待审核")]
        Account_Auditing = 12,
        [AttachBinderData("余额为0")]
        Account_ZeroBalance = 20,
        [AttachBinderData("余额不足")]
        Account_NotEnoughBalance = 21,
        [AttachBinderData("预算不足")]
        Account_NotEnoughBudget = 22,
        [AttachBinderData("正常状态")]
        Account_Effective = 100,
        [AttachBinderData("暂停")]
        Plan_Paused = 200,
        [AttachBinderData("推广账户预算不足")]
        Plan_NotEnoughAccountBudget = 0xc9,
        [AttachBinderData("推广计划预算不足")]
        Plan_NotEnoughPlanBudget = 0xca,
        [AttachBinderData("暂停时段")]
        Plan_PauseSchedule = 0xcb,
        [AttachBinderData("启用")]
        Plan_Effective = 0xcc,
        [AttachBinderData("暂停")]
        Group_Pause = 300,
        [AttachBinderData("推广计划暂停")]
        Group_PlanPause = 0x12d,
        [AttachBinderData("启用")]
        Group_Effective = 0x12e,
        /// <summary>
        /// Effective, Sync, OnLine and Start all alias Group_Effective (302), not the keyword, idea
        /// or template codes, so Keyword_Effective 403 does not equal Effective.
        /// </summary>
        [AttachBinderData("启用")]
        Effective = Group_Effective,
        [AttachBinderData("启用")]
        Sync = Group_Effective,
        [AttachBinderData("启用")]
        OnLine = Group_Effective,
        [AttachBinderData("启用")]
        Start = Group_Effective,
        [AttachBinderData("暂停")]
        Keyword_Pause = 400,
        [AttachBinderData("审核中")]
        Keyword_Auditing = 0x191,
        [AttachBinderData("不宜推广")]
        Keyword_Rejected = 0x192,
        [AttachBinderData("启用")]
        Keyword_Effective = 0x193,
        [AttachBinderData("暂停")]
        Idea_Pause = 500,
        [AttachBinderData("审核中")]
        Idea_Auditing = 0x1f5,
        [AttachBinderData("不宜推广")]
        Idea_Rejected = 0x1f6,
        [AttachBinderData("启用")]
        Idea_Effective = 0x1f7,
        [AttachBinderData("暂停")]
        Template_Pause = 600,
        [AttachBinderData("审核中")]
        Template_Auditing = 0x259,
        [AttachBinderData("不宜推广")]
        Template_Rejected = 0x25a,
        [AttachBinderData("关联物料数据异常")]
        Template_MaterialError = 0x25b,
        [AttachBinderData("模板已下线")]
        Template_Obsolete = 0x25c,
        [AttachBinderData("启用")]
        Template_Effective = 0x25d
    }

    /// <summary>
    /// Default 0 marks an untouched item; Add, Update and Delete are 1 to 3.
    /// </summary>
    public enum ETagType
    {
        [AttachBinderData("无修改")]
        Default = 0,
        [AttachBinderData("新增")]
        Add = 1,
        [AttachBinderData("修改")]
        Update = 2,
        [AttachBinderData("删除")]
        Delete = 3
    }

    /// <summary>
    /// This enum has no labels; String 0 is the default column type.
    /// </summary>
    public enum EBatchColumnDataType
    {
        String = 0,
        Int = 1,
        Double = 2,
        Enum = 3
    }

    /// <summary>
    /// This enum has no labels; Select is 0 and Contain is 1.
    /// </summary>
    public enum EBatchEditSelectType
    {
        Select = 0,
        Contain = 1
    }

    /// <summary>
    /// This enum has no labels; Default is 1, so a zero-initialized value reads as Lite rather than
    /// Default.
    /// </summary>
    public enum ESelectCommType
    {
        Lite = 0,
        Default = 1,
        Full = 2
    }

    /// <summary>
    /// Downloaded is 0, so an unset value reads as already synced.
    /// </summary>
    public enum EPlanDownloadStatus
    {
        [AttachBinderData("本地已同步")]
        Downloaded = 0,
        [AttachBinderData("未同步")]
        NotDownloaded = 1
    }

    /// <summary>
    /// Unlimited is 0 and therefore the default; Daily is 1.
    /// </summary>
    public enum EBudgetType
    {
        [AttachBinderData("不限制")]
        Unlimited = 0,
        [AttachBinderData("日预算")]
        Daily = 1
    }

    /// <summary>
    /// Each label names one advertising platform; QH360 is 0 and therefore the default.
    /// </summary>
    public enum EPlatformType
    {
        [AttachBinderData("360点睛")]
        QH360 = 0,
        [AttachBinderData("Baidu百度")]
        Baidu = 1,
        [AttachBinderData("Shenma神马")]
        Shenma = 2,
        [AttachBinderData("Sogou搜狗")]
        Sogou = 3
    }

    /// <summary>
    /// Client is 0 and therefore the default login kind.
    /// </summary>
    public enum EAccountLoginType
    {
        [AttachBinderData("客服")]
        Client = 0,
        [AttachBinderData("代理商")]
        Manager = 1
    }
}
