namespace Editor.Domain.CommEnum
{
    using Pro.Common;
    using System.ComponentModel;

    /// <summary>
    /// 上传数据类型枚举
    /// </summary>
    public enum EUploadDataType
        {
        ///<summary>
        /// 无效
        ///</summary>
        [AttachBinderData("无效")]
        NONE = 0,
        /// <summary>
        /// 账户
        /// </summary>
        [AttachBinderData("账户")]
        Account = 1,
        /// <summary>
        /// 计划
        /// </summary>
        [AttachBinderData("推广计划")]
        Plan = 2,
        /// <summary>
        /// 组
        /// </summary>
        [AttachBinderData("推广组")]
        Group = 3,
        /// <summary>
        /// 创意
        /// </summary>
        [AttachBinderData("创意")]
        Idea = 4,
        /// <summary>
        /// 关键词
        /// </summary>
        [AttachBinderData("关键词")]
        Keyword = 5,

        /// <summary>
        /// Android
        /// </summary>
        [AttachBinderData("Android推广App")]
        Android = 6,

        /// <summary>
        /// IOS
        /// </summary>
        [AttachBinderData("IOS推广App")]
        Ios = 7,

        /// <summary>
        /// 电话
        /// </summary>
        [AttachBinderData("推广电话")]
        Phone = 8,
        /// <summary>
        /// 子链
        /// </summary>
        [AttachBinderData("推广子链")]
        Sublink = 9,
        /// <summary>
        /// 亮点
        /// </summary>
        [AttachBinderData("亮点")]
        Highlight = 10,

        /// <summary>
        /// 图文混排
        /// </summary>
        [AttachBinderData("图文混排")]
        SeniorCss = 11,
        /// <summary>
        /// Android强样式
        /// </summary>
        [AttachBinderData("Android-App强样式")]
        SeniorAndroid,
        /// <summary>
        /// 图文双子链强样式
        /// </summary>
        [AttachBinderData("图文双子链")]
        SeniorImgLink,
        /// <summary>
        /// 黄金地带强样式
        /// </summary>
        [AttachBinderData("黄金地带")]
        SeniorGolden,
        /// <summary>
        /// 多APP强样式
        /// </summary>
        [AttachBinderData("Android多APP")]
        SeniorAndroidMulti,
        /// <summary>
        /// 爆款展台
        /// </summary>
        [AttachBinderData("爆款展台")]
        SeniorBooth,
        /// <summary>
        /// 星云横幅
        /// </summary>
        [AttachBinderData("星云横幅")]
        SeniorBanner,
        /// <summary>
        /// 服务预订
        /// </summary>
        [AttachBinderData("服务预订")]
        SeniorBooking,
        /// <summary>
        /// 产品详情
        /// </summary>
        [AttachBinderData("产品详情")]
        SeniorDetail,


        /// <summary>
        /// IOS
        /// </summary>
        [AttachBinderData("IOS-App强样式")]
        SeniorIos,
        /// <summary>
        /// 多APP(IOS)强样式
        /// </summary>
        [AttachBinderData("IOS多APP")]
        SeniorIosMulti,
        /// <summary>
        /// 猎户
        /// </summary>
        [AttachBinderData("猎户")]
        SeniorHunter,
        }

}
