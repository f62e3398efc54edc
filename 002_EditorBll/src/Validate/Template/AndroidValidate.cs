/*
 * Checks an Android template's app name, big image, download link, detail link and package name
 * and version fields, either as a whole entity or one named property at a time. Both Validate
 * overloads apply the same limits and the same error codes. Each stops at the first failing check
 * and returns the no-argument ValidResult when everything passes. Each one first reads
 * EditorConfig.IgnoreValidate, and a value of 1 turns every check off. The per-property overload
 * receives the value as object and turns it into a string, so one method serves every property
 * name.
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
    /// Android 校验
    /// </summary>
    public class AndroidValidate
    {
        /// <summary>
        /// 校验Android模板
        /// </summary>
        /// <param name="aKey">主键</param>
        /// <param name="aData">实体</param>
        /// <returns>结果</returns>
        public static ValidResult Validate(DBKey aKey, MAndroid aData)
        {
            // Checks run in a fixed order and return at the first failure, so an entity with
            // several bad fields reports only the earliest one; reordering them changes which
            // error code a caller sees.
            try
            {
                //检查是否允许跳过校验
                if (EditorConfig.IgnoreValidate == 1)
                {
                    // Only the exact value 1 skips; any other setting runs every check below. The
                    // skip returns the same result as a full pass, so a caller cannot tell the two
                    // apart.
                    return ErrorManager.GetValidationResult();
                }

                //产品方main名称
                if (CommonValidate.IsNullOrEmpty(aData.AppnameH1))
                {
                    return ErrorManager.GetValidationResult(9011531);
                }
                // The limit applies to whatever CommonValidate.GetLength counts: a name of 32
                // passes and one of 33 fails with 9011533.
                if (CommonValidate.GetLength(aData.AppnameH1) > 32)
                {
                    return ErrorManager.GetValidationResult(9011533);
                }

                //大图（图片ID）
                if (CommonValidate.IsNullOrEmpty(aData.PicImg))
                {
                    return ErrorManager.GetValidationResult(9011539);
                }

                //android下载地址
                if (CommonValidate.IsNullOrEmpty(aData.AndroiddownloadUrl))
                {
                    return ErrorManager.GetValidationResult(9011552);
                }
                // Emptiness comes first, then length, then the http header check. A missing link
                // reports 9011552 rather than a header failure, and a 2000-long link reports
                // 9011535 even if it also lacks the header.
                if (CommonValidate.GetLength(aData.AndroiddownloadUrl) > 1024)
                {
                    return ErrorManager.GetValidationResult(9011535);
                }
                if (!CommonValidate.CheckURLHttpHeader(aData.AndroiddownloadUrl))
                {
                    return ErrorManager.GetValidationResult(9011548);
                }
                // The detail link goes through the same three steps as the download link, each
                // with its own code for empty, too long and bad header.
                if (CommonValidate.IsNullOrEmpty(aData.AndroiddetailUrl))
                {
                    return ErrorManager.GetValidationResult(9011553);
                }
                if (CommonValidate.GetLength(aData.AndroiddetailUrl) > 1024)
                {
                    return ErrorManager.GetValidationResult(90115372);
                }
                if (!CommonValidate.CheckURLHttpHeader(aData.AndroiddetailUrl))
                {
                    return ErrorManager.GetValidationResult(9011549);
                }

                // Package name and version have no emptiness check, so only a length above 255
                // fails them.
                if (CommonValidate.GetLength(aData.PackageNameH1) > 255)
                {
                    return ErrorManager.GetValidationResult(9011546);
                }
                if (CommonValidate.GetLength(aData.PackageVersionH1) > 255)
                {
                    return ErrorManager.GetValidationResult(9011547);
                }
            }
            catch (Exception e)
            {
                // An exception is logged and the item does not pass.
                LoggerManager.Instance().Print.Error("AndroidValidate.Validate.Exception:" + e);
                // An exception from the helpers or the config read, such as one from reading a
                // property of a null aData, becomes an error result instead of reaching the
                // caller.
                return ErrorManager.GetValidationResult(e);
            }

            return ErrorManager.GetValidationResult();
        }

        /// <summary>
        /// 校验Android模板
        /// </summary>
        /// <param name="aKey">主键</param>
        /// <param name="aData">实体</param>
        /// <param name="aField">属性</param>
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

                // aField must match a property name exactly, case included; each case repeats the
                // whole-entity rule for that property with the same code.
                switch (aField)
                {
                    //产品方main名称
                    case "AppnameH1":
                        // MyConvert.ToString turns the boxed value into text so the string helpers
                        // can be applied to it.
                        var main = MyConvert.ToString(aData);
                        if (CommonValidate.IsNullOrEmpty(main))
                        {
                            return ErrorManager.GetValidationResult(9011531);
                        }
                        if (CommonValidate.GetLength(main) > 32)
                        {
                            return ErrorManager.GetValidationResult(9011533);
                        }
                        break;

                    //大图（图片ID）
                    case "PicImg":
                        if (CommonValidate.IsNullOrEmpty(MyConvert.ToString(aData)))
                        {
                            return ErrorManager.GetValidationResult(9011539);
                        }
                        break;

                    //下载地址
                    case "AndroiddownloadUrl":
                        //是否为空
                        var cUrl = MyConvert.ToString(aData);
                        if (CommonValidate.IsNullOrEmpty(cUrl))
                        {
                            return ErrorManager.GetValidationResult(9011552);
                        }
                        //长度
                        if (CommonValidate.GetLength(cUrl) > 1024)
                        {
                            return ErrorManager.GetValidationResult(9011535);
                        }
                        //http
                        if (!CommonValidate.CheckURLHttpHeader(cUrl))
                        {
                            return ErrorManager.GetValidationResult(9011548);
                        }
                        break;

                    //下载详情页
                    case "AndroiddetailUrl":
                        //是否为空
                        var cUrl1 = MyConvert.ToString(aData);
                        if (CommonValidate.IsNullOrEmpty(cUrl1))
                        {
                            return ErrorManager.GetValidationResult(9011553);
                        }
                        //长度
                        if (CommonValidate.GetLength(cUrl1) > 1024)
                        {
                            return ErrorManager.GetValidationResult(90115372);
                        }
                        //http
                        if (!CommonValidate.CheckURLHttpHeader(cUrl1))
                        {
                            return ErrorManager.GetValidationResult(9011549);
                        }
                        break;
                    case "PackageNameH1":
                        if (CommonValidate.GetLength(MyConvert.ToString(aData)) > 255)
                        {
                            return ErrorManager.GetValidationResult(9011546);
                        }
                        break;
                    case "PackageVersionH1":
                        if (CommonValidate.GetLength(MyConvert.ToString(aData)) > 255)
                        {
                            return ErrorManager.GetValidationResult(9011547);
                        }
                        break;
                    // A property with no rule here, or a misspelled name, falls through and is
                    // reported as passing.
                    default:
                        break;
                }
            }
            catch (Exception e)
            {
                // The field does not pass after an exception is logged.
                LoggerManager.Instance().Print.Error("AndroidValidate.Validate(aKey, aData, aField).Exception:" + e);
                return ErrorManager.GetValidationResult(e);
            }

            return ErrorManager.GetValidationResult();
        }
    }
}
