/*
 * Checks a Highlight template, whose only rule is that LogoImg is not empty; a failure is reported
 * as 904000. The whole-entity overload reads the property directly. The per-property overload
 * applies the same rule only when aField is "LogoImg". Both return the no-argument result when the
 * check passes or when EditorConfig.IgnoreValidate is 1.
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
    /// Highlight 校验
    /// </summary>
    public class HighlightValidate
    {
        /// <summary>
        /// 校验Highlight模板
        /// </summary>
        /// <param name="aKey">主键</param>
        /// <param name="aData">实体</param>
        /// <returns>结果</returns>
        public static ValidResult Validate(DBKey aKey, MHighlight aData)
        {
            try
            {
                //检查是否允许跳过校验
                if (EditorConfig.IgnoreValidate == 1)
                {
                    // The skip returns the same value as a pass.
                    return ErrorManager.GetValidationResult();
                }

                // No other field of the entity is examined, so apart from an exception this is the
                // only way the whole-entity check can fail.
                if (CommonValidate.IsNullOrEmpty(aData.LogoImg))
                {
                    return ErrorManager.GetValidationResult(904000);
                }
            }
            catch (Exception e)
            {
                // An exception here is logged and the item does not pass.
                LoggerManager.Instance().Print.Error("HighlightValidate.Validate.Exception:" + e);
                // A null aData throws when LogoImg is read, and it ends here as an exception
                // result.
                return ErrorManager.GetValidationResult(e);
            }

            return ErrorManager.GetValidationResult();
        }

        /// <summary>
        /// 校验Highlight模板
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

                switch (aField)
                {
                    //图片ID
                    case "LogoImg":
                        if (CommonValidate.IsNullOrEmpty(MyConvert.ToString(aData)))
                        {
                            return ErrorManager.GetValidationResult(904000);
                        }
                        break;
                    // Every other property name passes, since only LogoImg has a rule.
                    default:
                        break;
                }
            }
            catch (Exception e)
            {
                // A logged exception fails the field.
                LoggerManager.Instance().Print.Error("HighlightValidate.Validate(aKey, aData, aField).Exception:" + e);
                return ErrorManager.GetValidationResult(e);
            }

            return ErrorManager.GetValidationResult();
        }
    }
}
