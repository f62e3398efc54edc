/*
 * Checks an advanced iOS feed template: title, display link, landing link, app name and
 * description, big image and iOS download link. The whole-entity overload walks them in that order
 * and returns at the first failure, and the per-property overload applies the same rule to one
 * named value. The title also goes through wildcard and region-word checks in CommonValidate. Both
 * links are passed with aKey to CommonValidate.DomainValid, the only place aKey is used in this
 * file. Setting EditorConfig.IgnoreValidate to 1 skips all of it.
 */
using Editor.BLL.Log;
using Editor.BLL.Validate;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Pro.Common;
using System;

namespace Editor.Bll.Validate.Template
{
    /// <summary>
    /// 信息流高级模板 校验
    /// </summary>
    public class SeniorIosValidate
    {
        /// <summary>
        /// 校验
        /// </summary>
        /// <param name="aKey">主键</param>
        /// <param name="aData">实体</param>
        /// <returns>结果</returns>
        public static ValidResult Validate(DBKey aKey, MSeniorIos aData)
        {
            // Every branch below returns at its first failure, so later fields are not looked at
            // once an earlier one fails; a null aData throws on the title read and is caught
            // below.
            try
            {
                //检查是否允许跳过校验
                if (EditorConfig.IgnoreValidate == 1)
                {
                    return ErrorManager.GetValidationResult();
                }

                //标题
                if (CommonValidate.IsNullOrEmpty(aData.Title))
                {
                    // An empty title stops here before the wildcard, region and length rules,
                    // which all assume text is present.
                    return ErrorManager.GetValidationResult(9012011);
                }
                else
                {
                    //通配词
                    var titleResult = CommonValidate.TitleWildValid(aData.Title);
                    // TitleWildValid may return null. Only a non-null result flagged IsError stops
                    // the check, and that result is returned as it is rather than mapped to a code
                    // here.
                    if (titleResult != null && titleResult.IsError) return titleResult;
                    //地域词
                    var regionResult = CommonValidate.RegionWildValid(aData.Title);
                    if (regionResult != null && regionResult.IsError) return regionResult;
                    //去普通标点/[]括号/地域词
                    int len = CommonValidate.GetLength(MyTools.GetPunctuationString(MyTools.GetStringExcludeBrackets(MyTools.GetStringExcludeRegion(aData.Title))));
                    // The length is measured after the MyTools calls remove region words, then
                    // bracketed parts, then punctuation, so these do not count. A title whose
                    // stripped length is 15 fails with 9012033, 16 to 32 passes, and 33 fails.
                    if (len < 16 || len > 32)
                    {
                        return ErrorManager.GetValidationResult(9012033);
                    }
                }

                //展示链接
                if (CommonValidate.IsNullOrEmpty(aData.ShowUrl))
                {
                    return ErrorManager.GetValidationResult(9012008);
                }
                else
                {
                    var len = CommonValidate.GetLength(aData.ShowUrl);
                    // The display link must be 1 to 36 long; a 37-long link fails with 9012034
                    // before the scheme test.
                    if (len < 1 || len > 36)
                    {
                        return ErrorManager.GetValidationResult(9012034);
                    }
                    if (aData.ShowUrl.ToLower().StartsWith("https://") || aData.ShowUrl.ToLower().StartsWith("http://"))
                    {
                        return ErrorManager.GetValidationResult(901877);
                    }
                    // DomainValid is called with true here and with false for the landing link,
                    // each with its own failure code.
                    if (!CommonValidate.DomainValid(aKey, aData.ShowUrl, true))
                    {
                        return ErrorManager.GetValidationResult(9012002);
                    }
                }

                //落地页链接
                if (CommonValidate.IsNullOrEmpty(aData.TargetUrl))
                {
                    return ErrorManager.GetValidationResult(9012009);
                }
                else
                {
                    var len = CommonValidate.GetLength(aData.TargetUrl);
                    if (len < 1 || len > 1024)
                    {
                        return ErrorManager.GetValidationResult(9012035);
                    }
                    // Unlike the display link, the landing link must pass the http header check.
                    // That failure reports 9011510, the same code used for a bad iOS download
                    // link.
                    if (!CommonValidate.CheckURLHttpHeader(aData.TargetUrl))
                    {
                        return ErrorManager.GetValidationResult(9011510);
                    }
                    if (!CommonValidate.DomainValid(aKey, aData.TargetUrl, false))
                    {
                        return ErrorManager.GetValidationResult(9012003);
                    }
                }

                //产品方mian名称
                if (CommonValidate.IsNullOrEmpty(aData.AppnameH1))
                {
                    return ErrorManager.GetValidationResult(9012030);
                }
                else
                {
                    var len = CommonValidate.GetLength(aData.AppnameH1);
                    // The name limit here is 1 to 24, tighter than the 32 used by the plain iOS
                    // and Android templates.
                    if (len < 1 || len > 24)
                    {
                        return ErrorManager.GetValidationResult(9012031);
                    }
                    // The description sits inside the app-name branch and has no emptiness test of
                    // its own. It is only reached once the name passes, and a GetLength under 16
                    // or over 50 fails with 9012032.
                    len = CommonValidate.GetLength(aData.AppdescText);
                    if (len < 16 || len > 50)
                    {
                        return ErrorManager.GetValidationResult(9012032);
                    }
                }

                //大图（图片ID）
                if (CommonValidate.IsNullOrEmpty(aData.PicImg))
                {
                    // Only emptiness is tested for the image, with a code different from the plain
                    // templates' 9011539.
                    return ErrorManager.GetValidationResult(9012016);
                }

                //ios下载地址
                if (CommonValidate.IsNullOrEmpty(aData.IosdownloadUrl))
                {
                    return ErrorManager.GetValidationResult(90120372);
                }
                var iosLen = CommonValidate.GetLength(aData.IosdownloadUrl);
                // The download link must be 1 to 1024 long and fails with 90120362 outside that
                // range, after the empty case has already returned 90120372.
                if (iosLen < 1 || iosLen > 1024)
                {
                    return ErrorManager.GetValidationResult(90120362);
                }
                if (!CommonValidate.CheckURLHttpHeader(aData.IosdownloadUrl))
                {
                    return ErrorManager.GetValidationResult(9011510);
                }
            }
            catch (Exception e)
            {
                // An exception is logged and the item does not pass.
                LoggerManager.Instance().Print.Error("SeniorIosValidate.Validate.Exception:" + e);
                return ErrorManager.GetValidationResult(e);
            }

            return ErrorManager.GetValidationResult();
        }

        /// <summary>
        /// 获取属性校验对象
        /// </summary>
        /// <param name="aKey">主键</param>
        /// <param name="aData">实体</param>
        /// <returns>结果</returns>
        //因反射调用，特禁止内联
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static ValidResult Validate(DBKey aKey, object aData, string aField)
        {
            try
            {
                //检查是否允许跳过校验
                if (EditorConfig.IgnoreValidate == 1)
                {
                    return ErrorManager.GetValidationResult();
                }

                // Each case mirrors the whole-entity rule for its property. AppdescText is a case
                // of its own here, so the description can be checked without the name.
                switch (aField)
                {

                    //标题
                    case "Title":
                        // The title case runs the same steps in the same order as the whole-entity
                        // check, so both give the same code for the same text.
                        var title = MyConvert.ToString(aData);
                        if (CommonValidate.IsNullOrEmpty(title))
                        {
                            return ErrorManager.GetValidationResult(9012011);
                        }
                        //通配词
                        var titleResult = CommonValidate.TitleWildValid(title);
                        if (titleResult != null && titleResult.IsError) return titleResult;
                        //地域词
                        var regionResult = CommonValidate.RegionWildValid(title);
                        if (regionResult != null && regionResult.IsError) return regionResult;
                        //去普通标点/[]括号/地域词
                        int len = CommonValidate.GetLength(MyTools.GetPunctuationString(MyTools.GetStringExcludeBrackets(MyTools.GetStringExcludeRegion(title))));
                        if (len < 16 || len > 32)
                        {
                            return ErrorManager.GetValidationResult(9012033);
                        }
                        break;

                    //展示链接
                    case "ShowUrl":
                        // The display link keeps the whole-entity order: empty, then the 1 to 36
                        // length, then the scheme, then DomainValid with true.
                        var showUrl = MyConvert.ToString(aData);
                        if (CommonValidate.IsNullOrEmpty(showUrl))
                        {
                            return ErrorManager.GetValidationResult(9012008);
                        }
                        else
                        {
                            var len1 = CommonValidate.GetLength(showUrl);
                            if (len1 < 1 || len1 > 36)
                            {
                                return ErrorManager.GetValidationResult(9012034);
                            }
                            if (showUrl.ToLower().StartsWith("https://") || showUrl.ToLower().StartsWith("http://"))
                            {
                                return ErrorManager.GetValidationResult(901877);
                            }
                            if (!CommonValidate.DomainValid(aKey, showUrl, true))
                            {
                                return ErrorManager.GetValidationResult(9012002);
                            }
                        }
                        break;

                    //落地页链接
                    case "TargetUrl":
                        // The landing link keeps the whole-entity order: empty, then the 1 to 1024
                        // length, then the http header, then DomainValid with false.
                        var targetUrl = MyConvert.ToString(aData);
                        if (CommonValidate.IsNullOrEmpty(targetUrl))
                        {
                            return ErrorManager.GetValidationResult(9012009);
                        }
                        else
                        {
                            var targetUrlLen = CommonValidate.GetLength(targetUrl);
                            if (targetUrlLen < 1 || targetUrlLen > 1024)
                            {
                                return ErrorManager.GetValidationResult(9012035);
                            }
                            if (!CommonValidate.CheckURLHttpHeader(targetUrl))
                            {
                                return ErrorManager.GetValidationResult(9011510);
                            }
                            if (!CommonValidate.DomainValid(aKey, targetUrl, false))
                            {
                                return ErrorManager.GetValidationResult(9012003);
                            }
                        }
                        break;

                    //产品方main名称
                    case "AppnameH1":
                        // Only the name's own 1 to 24 limit applies here; the description is
                        // checked through its own case.
                        var main = MyConvert.ToString(aData);
                        if (CommonValidate.IsNullOrEmpty(main))
                        {
                            return ErrorManager.GetValidationResult(9012030);
                        }
                        else
                        {
                            var len2 = CommonValidate.GetLength(main);
                            if (len2 < 1 || len2 > 24)
                            {
                                return ErrorManager.GetValidationResult(9012031);
                            }
                        }
                        break;

                    //产品方描述
                    case "AppdescText":
                        // There is no emptiness test, so a missing description is caught only if
                        // its GetLength falls below 16.
                        var resume = MyConvert.ToString(aData);
                        var resumeLen = CommonValidate.GetLength(resume);
                        if (resumeLen < 16 || resumeLen > 50)
                        {
                            return ErrorManager.GetValidationResult(9012032);
                        }
                        break;

                    case "PicImg":
                        if (CommonValidate.IsNullOrEmpty(MyConvert.ToString(aData)))
                        {
                            return ErrorManager.GetValidationResult(9012016);
                        }
                        break;

                    //ios下载地址
                    case "IosdownloadUrl":
                        // The value is converted again at each step, and the emptiness test runs
                        // first so the length and header checks see non-empty text.
                        if (CommonValidate.IsNullOrEmpty(MyConvert.ToString(aData)))
                        {
                            return ErrorManager.GetValidationResult(90120372);
                        }
                        var iosUrl = MyConvert.ToString(aData);
                        var iosLen = CommonValidate.GetLength(iosUrl);
                        if (iosLen < 1 || iosLen > 1024)
                        {
                            return ErrorManager.GetValidationResult(90120362);
                        }
                        if (!CommonValidate.CheckURLHttpHeader(MyConvert.ToString(aData)))
                        {
                            return ErrorManager.GetValidationResult(9011510);
                        }
                        break;
                    // Property names with no case, including ones the whole-entity check never
                    // reads, pass.
                    default:
                        break;
                }
            }
            catch (Exception e)
            {
                // As in the whole-item check, an exception is logged and the field does not pass.
                LoggerManager.Instance().Print.Error("SeniorIosValidate.Validate(aKey, aData, aField).Exception:" + e);
                return ErrorManager.GetValidationResult(e);
            }

            return ErrorManager.GetValidationResult();
        }
    }
}
