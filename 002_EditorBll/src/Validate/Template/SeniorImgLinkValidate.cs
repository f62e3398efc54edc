/*
 * Checks a senior image link record, either all at once before create or update or one field at a
 * time as the user types, and returns a ValidResult holding the first error code found. Both
 * Validate overloads apply the same rules in the same order, with matching limits and codes. The
 * order is title, description, image, display URL, target URL, the two sub-link texts and the two
 * sub-link URLs. Title and description lengths are measured after region, bracket and punctuation
 * handling, and URLs are checked against domain rules for the given DBKey. When
 * EditorConfig.IgnoreValidate is 1, both overloads skip every check, and any exception is logged
 * and returned as a result instead of thrown.
 */
using System;
using Editor.BLL.Validate;
using Editor.Domain.Common;
using Editor.Domain.Error;
using Pro.Common;
using Editor.Domain.Config;
using Editor.Domain;
using Editor.Domain.EditorDB;

namespace Editor.Bll.Validate.Template {
    /// <summary>
    /// 高级图片链接验证类
    /// </summary>
    public class SeniorImgLinkValidate {

        #region 信息有效性验证

        /// <summary>
        /// 创建或修改信息有效性检查
        /// </summary>
        /// <param name="aKey">数据访问Key</param>
        /// <param name="aData">函数数据模型</param>
        /// <returns>验证结果</returns>
        public static ValidResult Validate(DBKey aKey, MSeniorImgLink aData)
        {
            // Checks run in a fixed order and each returns at its first failure, so a model with
            // both an empty title and an empty description reports only 9012011; a null aData
            // throws on aData.Title and ends in the catch below.
            try
            {
                // A value of 1 returns at once with the same no-argument result the method gives
                // after every check passes, so nothing in the model is looked at.
                if (EditorConfig.IgnoreValidate == 1)
                {
                    return ErrorManager.GetValidationResult();
                }

                #region 标题
                if (CommonValidate.IsNullOrEmpty(aData.Title))
                {
                    return ErrorManager.GetValidationResult(9012011);
                }
                // Wildcards and the region word are checked as in the per-field path.
                ValidResult wild = CommonValidate.TitleWildValid(aData.Title);
                // A non-null result with IsError set is passed back as is, keeping the code chosen
                // by the wildcard check; a null result, or one without IsError, lets the title go
                // on to the length test.
                if (wild != null && wild.IsError) return wild;
                wild = CommonValidate.RegionWildValid(aData.Title);
                if (wild != null && wild.IsError) return wild;
                // The length is taken after GetStringExcludeRegion, GetStringExcludeBrackets and
                // GetPunctuationString are applied in that order, so the wildcard checks above see
                // the raw title while the limit applies only to what this chain returns.
                int length = CommonValidate.GetLength(MyTools.GetPunctuationString(MyTools.GetStringExcludeBrackets(MyTools.GetStringExcludeRegion(aData.Title))));
                // Inclusive range 16 to 32: a measured length of 16 or 32 passes, while 15 or 33
                // gives 9012060.
                if (length > 32 || length < 16)
                {
                    return ErrorManager.GetValidationResult(9012060);
                }
                #endregion

                #region 描述
                if (CommonValidate.IsNullOrEmpty(aData.DescText))
                {
                    return ErrorManager.GetValidationResult(9012012);
                }
                // The description uses DescWildValid in place of TitleWildValid, then the same
                // region check, and again only a non-null result with IsError stops here.
                wild = CommonValidate.DescWildValid(aData.DescText);
                if (wild != null && wild.IsError) return wild;
                wild = CommonValidate.RegionWildValid(aData.DescText);
                if (wild != null && wild.IsError) return wild;
                length = CommonValidate.GetLength(MyTools.GetPunctuationString(MyTools.GetStringExcludeBrackets(MyTools.GetStringExcludeRegion(aData.DescText))));
                // Same transform chain as the title but a wider inclusive range, 16 to 136: 136
                // passes, while 137 or 15 gives 9012061.
                if (length > 136 || length < 16)
                {
                    return ErrorManager.GetValidationResult(9012061);
                }
                #endregion

                #region 高级图片链接PicImg
                // The image only has to be present; no length or format check is made on it here.
                if (CommonValidate.IsNullOrEmpty(aData.PicImg))
                {
                    return ErrorManager.GetValidationResult(9012016);
                }
                #endregion

                #region 显示链接
                if (CommonValidate.IsNullOrEmpty(aData.ShowUrl))
                {
                    return ErrorManager.GetValidationResult(9012008);
                }
                if (CommonValidate.GetLength(aData.ShowUrl) > 36)
                {
                    return ErrorManager.GetValidationResult(9012062);
                }
                if (aData.ShowUrl.ToLower().StartsWith("http://") || aData.ShowUrl.ToLower().StartsWith("https://"))
                {
                    return ErrorManager.GetValidationResult(901877);
                }
                // Only the display link passes true to DomainValid; the target and sub-link URLs
                // pass false, so the two kinds of URL can be judged differently for the same aKey.
                if (!CommonValidate.DomainValid(aKey, aData.ShowUrl, true))
                {
                    return ErrorManager.GetValidationResult(9012002);
                }
                #endregion

                #region 目标URL
                if (CommonValidate.IsNullOrEmpty(aData.TargetUrl))
                {
                    return ErrorManager.GetValidationResult(9012009);
                }
                // Target URL length is measured on the raw text with no region or bracket
                // handling; 1024 passes and 1025 gives 9012063.
                length = CommonValidate.GetLength(aData.TargetUrl);
                if (length > 1024)
                {
                    return ErrorManager.GetValidationResult(9012063);
                }
                // Unlike the display link, the target URL must pass CheckURLHttpHeader. Because it
                // is checked before the domain, a header failure reports 9011510 even when the
                // domain would also fail.
                if (!CommonValidate.CheckURLHttpHeader(aData.TargetUrl))
                {
                    return ErrorManager.GetValidationResult(9011510);
                }
                if (!CommonValidate.DomainValid(aKey, aData.TargetUrl, false))
                {
                    return ErrorManager.GetValidationResult(9012003);
                }
                #endregion

                #region 二级链接文本1
                // Both sub-link texts are required and share codes 9012066 and 9012064, so the
                // code alone does not tell whether text 1 or text 2 failed; text 1 is checked
                // first.
                if (CommonValidate.IsNullOrEmpty(aData.SubpathText1))
                {
                    return ErrorManager.GetValidationResult(9012066);
                }
                length = CommonValidate.GetLength(aData.SubpathText1);
                // Only an upper bound applies: any non-empty text measuring up to 16 passes, and
                // 17 fails.
                if (length > 16)
                {
                    return ErrorManager.GetValidationResult(9012064);
                }
                #endregion

                #region 二级链接文本2
                if (CommonValidate.IsNullOrEmpty(aData.SubpathText2))
                {
                    return ErrorManager.GetValidationResult(9012066);
                }
                length = CommonValidate.GetLength(aData.SubpathText2);
                if (length > 16)
                {
                    return ErrorManager.GetValidationResult(9012064);
                }
                #endregion

                #region 二级链接URL1
                // Sub-link URLs follow the target URL's steps: required, at most 1024, header
                // check, then domain with false. They report their own codes for empty and too
                // long (9012068, 9012065) but share 9011510 and 9012003 with the target URL.
                if (CommonValidate.IsNullOrEmpty(aData.SubpathUrl1))
                {
                    return ErrorManager.GetValidationResult(9012068);
                }
                length = CommonValidate.GetLength(aData.SubpathUrl1);
                if (length > 1024)
                {
                    return ErrorManager.GetValidationResult(9012065);
                }
                if (!CommonValidate.CheckURLHttpHeader(aData.SubpathUrl1))
                {
                    return ErrorManager.GetValidationResult(9011510);
                }
                if (!CommonValidate.DomainValid(aKey, aData.SubpathUrl1, false))
                {
                    return ErrorManager.GetValidationResult(9012003);
                }
                #endregion

                #region 二级链接URL2
                // Same checks and codes as sub-link URL 1, so a failure here cannot be told apart
                // from one in URL 1 by code.
                if (CommonValidate.IsNullOrEmpty(aData.SubpathUrl2))
                {
                    return ErrorManager.GetValidationResult(9012068);
                }
                length = CommonValidate.GetLength(aData.SubpathUrl2);
                if (length > 1024)
                {
                    return ErrorManager.GetValidationResult(9012065);
                }
                if (!CommonValidate.CheckURLHttpHeader(aData.SubpathUrl2))
                {
                    return ErrorManager.GetValidationResult(9011510);
                }
                if (!CommonValidate.DomainValid(aKey, aData.SubpathUrl2, false))
                {
                    return ErrorManager.GetValidationResult(9012003);
                }
                #endregion
            }
            catch (Exception ex)
            {
                // The exception's full string form is logged under the method's name, then turned
                // into a result, so the caller gets a ValidResult instead of an exception.
                AppManager.CurrentLogger.Print.Error("SeniorImgLinkValidate.Validate.Exc:" + ex);
                return ErrorManager.GetValidationResult(ex);
            }
            // Reached only when every field above has passed.
            return ErrorManager.GetValidationResult();
        }


        /// <summary>
        /// 输入框即时输入的有效性验证
        /// </summary>
        /// <param name="aKey">数据访问Key</param>
        /// <param name="aData">函数数据模型</param>
        /// <param name="aField">具体字段名称</param>
        /// <returns>验证结果</returns>
        public static ValidResult Validate(DBKey aKey, object aData, string aField)
        {
            // Validates the one field named by aField, matched against the JW_SeniorImgLink
            // field-name constants, on a value passed as object; each case mirrors the matching
            // region of the whole-model overload with the same limits and codes.
            try
            {
                if (EditorConfig.IgnoreValidate == 1)
                {
                    return ErrorManager.GetValidationResult();
                }
                // Each case fills this variable from aData through MyConvert.ToString, and it
                // holds that field's whole value, whichever field is named.
                string stringExcludeRegion = "";
                int length = 0;
                // An aField value that matches no case leaves the switch without any check and
                // gets the passing result below.
                switch (aField)
                {
                    case JW_SeniorImgLink.Title_Field:
                        {
                            stringExcludeRegion = MyConvert.ToString(aData);
                            if (CommonValidate.IsNullOrEmpty(stringExcludeRegion))
                            {
                                return ErrorManager.GetValidationResult(9012011);
                            }
                            // The per-field path also runs TitleWildValid and RegionWildValid on
                            // the raw text before the length test, as the save check does.
                            ValidResult result2 = CommonValidate.TitleWildValid(stringExcludeRegion);
                            if ((result2 != null) && result2.IsError)
                            {
                                return result2;
                            }
                            result2 = CommonValidate.RegionWildValid(stringExcludeRegion);
                            if ((result2 != null) && result2.IsError)
                            {
                                return result2;
                            }
                            // In-range lengths break out to the passing result after the switch,
                            // and anything else falls through to the error return. This is the
                            // reverse layout of the whole-model check, with the same bounds.
                            length = CommonValidate.GetLength(MyTools.GetPunctuationString(MyTools.GetStringExcludeBrackets(MyTools.GetStringExcludeRegion(stringExcludeRegion))));
                            if (length <= 32 && length >= 16)
                            {
                                break;
                            }
                            return ErrorManager.GetValidationResult(9012060);
                        }
                    case JW_SeniorImgLink.DescText_Field:
                        {
                            stringExcludeRegion = MyConvert.ToString(aData);
                            if (CommonValidate.IsNullOrEmpty(stringExcludeRegion))
                            {
                                return ErrorManager.GetValidationResult(9012012);
                            }
                            // The description gets the same extra checks, DescWildValid and
                            // RegionWildValid, which the save check runs too.
                            ValidResult result2 = CommonValidate.DescWildValid(stringExcludeRegion);
                            if ((result2 != null) && result2.IsError)
                            {
                                return result2;
                            }
                            result2 = CommonValidate.RegionWildValid(stringExcludeRegion);
                            if ((result2 != null) && result2.IsError)
                            {
                                return result2;
                            }
                            // 16 to 136 inclusive, as in the whole-model check: a measured length
                            // of 100 breaks, while 140 returns 9012061.
                            length = CommonValidate.GetLength(MyTools.GetPunctuationString(MyTools.GetStringExcludeBrackets(MyTools.GetStringExcludeRegion(stringExcludeRegion))));
                            if (length <= 136 && length >= 16)
                            {
                                break;
                            }
                            return ErrorManager.GetValidationResult(9012061);
                        }
                    case JW_SeniorImgLink.PicImg_Field:
                        {
                            stringExcludeRegion = MyConvert.ToString(aData);
                            // A non-empty image value breaks to the passing result; an empty one
                            // returns 9012016.
                            if (!CommonValidate.IsNullOrEmpty(stringExcludeRegion))
                            {
                                break;
                            }
                            return ErrorManager.GetValidationResult(9012016);
                        }
                    case JW_SeniorImgLink.ShowUrl_Field:
                        {
                            stringExcludeRegion = MyConvert.ToString(aData);
                            if (CommonValidate.IsNullOrEmpty(stringExcludeRegion))
                            {
                                return ErrorManager.GetValidationResult(9012008);
                            }
                            // Same order as the whole-model check: length limit 36, then the
                            // case-insensitive scheme rejection, then DomainValid with true.
                            length = CommonValidate.GetLength(stringExcludeRegion);
                            if (length > 36)
                            {
                                return ErrorManager.GetValidationResult(9012062);
                            }
                            if ((stringExcludeRegion.ToLower().StartsWith("http://") || stringExcludeRegion.ToLower().StartsWith("https://")))
                            {
                                return ErrorManager.GetValidationResult(901877);
                            }
                            if (!CommonValidate.DomainValid(aKey, stringExcludeRegion, true))
                            {
                                return ErrorManager.GetValidationResult(9012002);
                            }
                            break;
                        }
                    case JW_SeniorImgLink.TargetUrl_Field:
                        {
                            stringExcludeRegion = MyConvert.ToString(aData);
                            if (CommonValidate.IsNullOrEmpty(stringExcludeRegion))
                            {
                                return ErrorManager.GetValidationResult(9012009);
                            }
                            // Raw length up to 1024, then the header check, then DomainValid with
                            // false, each failing with the target URL codes.
                            length = CommonValidate.GetLength(stringExcludeRegion);
                            if (length > 1024)
                            {
                                return ErrorManager.GetValidationResult(9012063);
                            }
                            if (!CommonValidate.CheckURLHttpHeader(stringExcludeRegion))
                            {
                                return ErrorManager.GetValidationResult(9011510);
                            }
                            if (!CommonValidate.DomainValid(aKey, stringExcludeRegion, false))
                            {
                                return ErrorManager.GetValidationResult(9012003);
                            }
                            break;
                        }
                    case JW_SeniorImgLink.SubpathText1_Field:
                        {
                            stringExcludeRegion = MyConvert.ToString(aData);
                            if (CommonValidate.IsNullOrEmpty(stringExcludeRegion))
                            {
                                return ErrorManager.GetValidationResult(9012066);
                            }
                            length = CommonValidate.GetLength(stringExcludeRegion);
                            // At most 16; both text fields share 9012066 and 9012064 here as well.
                            if (length <= 16)
                            {
                                break;
                            }
                            return ErrorManager.GetValidationResult(9012064);
                        }
                    case JW_SeniorImgLink.SubpathText2_Field:
                        {
                            stringExcludeRegion = MyConvert.ToString(aData);
                            if (CommonValidate.IsNullOrEmpty(stringExcludeRegion))
                            {
                                return ErrorManager.GetValidationResult(9012066);
                            }
                            length = CommonValidate.GetLength(stringExcludeRegion);
                            if (length <= 16)
                            {
                                break;
                            }
                            return ErrorManager.GetValidationResult(9012064);
                        }
                    case JW_SeniorImgLink.SubpathUrl1_Field:
                        {
                            stringExcludeRegion = MyConvert.ToString(aData);
                            if (CommonValidate.IsNullOrEmpty(stringExcludeRegion))
                            {
                                return ErrorManager.GetValidationResult(9012068);
                            }
                            // Sub-link URL checks in the same order and with the same codes as the
                            // whole-model overload.
                            length = CommonValidate.GetLength(stringExcludeRegion);
                            if (length > 1024)
                            {
                                return ErrorManager.GetValidationResult(9012065);
                            }
                            if (!CommonValidate.CheckURLHttpHeader(stringExcludeRegion))
                            {
                                return ErrorManager.GetValidationResult(9011510);
                            }
                            if (!CommonValidate.DomainValid(aKey, stringExcludeRegion, false))
                            {
                                return ErrorManager.GetValidationResult(9012003);
                            }
                            break;
                        }
                    case JW_SeniorImgLink.SubpathUrl2_Field:
                        {
                            stringExcludeRegion = MyConvert.ToString(aData);
                            if (CommonValidate.IsNullOrEmpty(stringExcludeRegion))
                            {
                                return ErrorManager.GetValidationResult(9012068);
                            }
                            length = CommonValidate.GetLength(stringExcludeRegion);
                            if (length > 1024)
                            {
                                return ErrorManager.GetValidationResult(9012065);
                            }
                            if (!CommonValidate.CheckURLHttpHeader(stringExcludeRegion))
                            {
                                return ErrorManager.GetValidationResult(9011510);
                            }
                            if (!CommonValidate.DomainValid(aKey, stringExcludeRegion, false))
                            {
                                return ErrorManager.GetValidationResult(9012003);
                            }
                            break;
                        }
                }
                // The switch breaks only on a pass, so reaching here means the named field passed
                // or was not one of the listed fields.
                return ErrorManager.GetValidationResult();
            }
            catch (Exception exception)
            {
                // Any exception raised in the try block is logged with the same message prefix as
                // the other overload, so the log line alone does not show which overload threw.
                AppManager.CurrentLogger.Print.Error("SeniorImgLinkValidate.Validate.Exc:" + exception);
                return ErrorManager.GetValidationResult(exception);
            }
            return ErrorManager.GetValidationResult();
        }
        #endregion

    }
}
