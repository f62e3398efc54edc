/*
 * Checks an iOS template's app name, big image and iOS download link, either as a whole entity or
 * for one named property. Both overloads share limits and error codes, stop at the first failing
 * check and return the no-argument result on success. Both skip everything when
 * EditorConfig.IgnoreValidate is 1. The rules match the Android template but leave out the detail
 * link and package fields. An empty or non-http download link gets its own code, while 9011535 for
 * a link over 1024 is shared with Android.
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
    /// Ios 校验
    /// </summary>
    public class IosValidate
    {
        /// <summary>
        /// 校验Ios模板
        /// </summary>
        /// <param name="aKey">主键</param>
        /// <param name="aData">实体</param>
        /// <returns>结果</returns>
        public static ValidResult Validate(DBKey aKey, MIos aData)
        {
            // A null aData throws on the first property read and is caught below, so it ends as an
            // exception result rather than a missing-field error.
            try
            {
                //检查是否允许跳过校验
                if (EditorConfig.IgnoreValidate == 1)
                {
                    return ErrorManager.GetValidationResult();
                }

                //产品方main名称
                if (CommonValidate.IsNullOrEmpty(aData.AppnameH1))
                {
                    return ErrorManager.GetValidationResult(9011531);
                }
                // A name of 32 passes and one of 33 fails with 9011533, the same limit and code as
                // the Android template.
                if (CommonValidate.GetLength(aData.AppnameH1) > 32)
                {
                    return ErrorManager.GetValidationResult(9011533);
                }

                //大图（图片ID）
                if (CommonValidate.IsNullOrEmpty(aData.PicImg))
                {
                    return ErrorManager.GetValidationResult(9011539);
                }

                //ios下载地址
                if (CommonValidate.IsNullOrEmpty(aData.IosdownloadUrl))
                {
                    return ErrorManager.GetValidationResult(9011554);
                }
                // Length is tested before the http header, so an over-long link reports 9011535
                // whether or not it starts correctly.
                if (CommonValidate.GetLength(aData.IosdownloadUrl) > 1024)
                {
                    return ErrorManager.GetValidationResult(9011535);
                }
                if (!CommonValidate.CheckURLHttpHeader(aData.IosdownloadUrl))
                {
                    return ErrorManager.GetValidationResult(9011551);
                }
            }
            catch (Exception e)
            {
                // An exception is logged and the item does not pass.
                LoggerManager.Instance().Print.Error("IosValidate.Validate.Exception:" + e);
                return ErrorManager.GetValidationResult(e);
            }

            return ErrorManager.GetValidationResult();
        }

        /// <summary>
        /// 校验Ios模板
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

                // Names are matched exactly, case included. Any other property, including names
                // that only the Android template checks, falls to the default case and passes.
                switch (aField)
                {
                    //产品方main名称
                    case "AppnameH1":
                        // The boxed value is converted once and the same string is used for both
                        // the empty and the length test.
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
                    case "IosdownloadUrl":
                        //是否为空
                        var cUrl = MyConvert.ToString(aData);
                        if (CommonValidate.IsNullOrEmpty(cUrl))
                        {
                            return ErrorManager.GetValidationResult(9011554);
                        }
                        //长度
                        if (CommonValidate.GetLength(cUrl) > 1024)
                        {
                            return ErrorManager.GetValidationResult(9011535);
                        }
                        //http
                        if (!CommonValidate.CheckURLHttpHeader(cUrl))
                        {
                            return ErrorManager.GetValidationResult(9011551);
                        }
                        break;

                    default:
                        break;
                }
            }
            catch (Exception e)
            {
                // The field does not pass after an exception is logged.
                LoggerManager.Instance().Print.Error("IosValidate.Validate(aKey, aData, aField).Exception:" + e);
                return ErrorManager.GetValidationResult(e);
            }

            return ErrorManager.GetValidationResult();
        }
    }
}
