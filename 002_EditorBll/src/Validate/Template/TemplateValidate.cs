/*
 * Validates a template by reflecting over its own string content fields and sending each to a rule
 * chain chosen by field name. Validate walks the fields in the order of the reflected array and
 * returns the first error; a field whose name matches no rule passes. Each chain is joined with
 * ??, so the first failing rule wins and later rules are not evaluated. Exceptions are logged and
 * returned as an error result. A config switch can bypass all checks.
 */
using System;
using System.Linq;
using System.Reflection;
using Editor.BLL.Validate;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Pro.Common;

namespace Editor.Bll.Validate.Template
{
    /// <summary>
    /// Checks every content field of a template in field order, stopping at the first failure, with the rules and codes
    /// the existing validators use for that kind of field (SeniorImgLink: title, description, urls, sub-links, image;
    /// SeniorIos: app name/description, iOS download url; Android: Android download url).
    /// </summary>
    public class TemplateValidate<M> where M : TemplateBase
    {
        /// <summary>
        /// This is the same selection as BTemplate.UpdateRepeat: public instance string fields
        /// declared below TemplateBase, leaving out names ending in Bak or Relations. It is
        /// computed once per M.
        /// </summary>
        private static readonly FieldInfo[] Fields = typeof(M).GetFields(BindingFlags.Public | BindingFlags.Instance)
            .Where(f => f.FieldType == typeof(string) && f.DeclaringType != typeof(TemplateBase) && !f.Name.EndsWith("Bak") && !f.Name.EndsWith("Relations")).ToArray();

        public static ValidResult Validate(DBKey aKey, M aData)
        {
            try
            {
                // A value of 1 returns success without checking any field.
                if (EditorConfig.IgnoreValidate == 1) return ErrorManager.GetValidationResult();
                foreach (FieldInfo f in Fields)
                {
                    ValidResult r = Check(aKey, f.Name, (string)f.GetValue(aData));
                    if (r != null && r.IsError) return r;
                }
            }
            catch (Exception ex)
            {
                AppManager.CurrentLogger.Print.Error(typeof(M).Name + "Validate.Validate.Exc:" + ex);
                // An exception becomes a result built from it, so callers always receive a result
                // and never an exception.
                return ErrorManager.GetValidationResult(ex);
            }
            return ErrorManager.GetValidationResult();
        }

        private static ValidResult Check(DBKey aKey, string aName, string aValue)
        {
            // GetLength counts characters above U+00FF as 2, so "ab中" gives 4.
            int len = CommonValidate.GetLength(aValue);
            // adLen is GetLength applied after three MyTools transforms; it is used only for the
            // Title and Desc length ranges.
            int adLen = CommonValidate.GetLength(MyTools.GetPunctuationString(MyTools.GetStringExcludeBrackets(MyTools.GetStringExcludeRegion(aValue ?? ""))));
            bool empty = CommonValidate.IsNullOrEmpty(aValue);
            if (aName == "ShowUrl")
                return Code(empty, 9012008) ?? Code(len > 36, 9012062) ?? Code(aValue.ToLower().StartsWith("http://") || aValue.ToLower().StartsWith("https://"), 901877)
                    ?? Code(!CommonValidate.DomainValid(aKey, aValue, true), 9012002);
            if (aName == "TargetUrl")
                return Code(empty, 9012009) ?? Code(len > 1024, 9012063) ?? Code(!CommonValidate.CheckURLHttpHeader(aValue), 9011510) ?? Code(!CommonValidate.DomainValid(aKey, aValue, false), 9012003);
            // This must come before the Subpath test, since "SubpathUrl1" also starts with
            // "Subpath".
            if (aName.StartsWith("SubpathUrl"))
                return Code(empty, 9012068) ?? Code(len > 1024, 9012065) ?? Code(!CommonValidate.CheckURLHttpHeader(aValue), 9011510) ?? Code(!CommonValidate.DomainValid(aKey, aValue, false), 9012003);
            if (aName.StartsWith("Subpath") || aName.StartsWith("H1"))
                return Code(empty, 9012066) ?? Code(len > 16, 9012064);
            // The title's keyword wildcards are counted first, then the region wildcard, then
            // adLen must lie in 16..32. Example: adLen 15 fails with 9012060.
            if (aName == "Title")
                return Code(empty, 9012011) ?? Wild(CommonValidate.TitleWildValid(aValue)) ?? Wild(CommonValidate.RegionWildValid(aValue)) ?? Code(adLen > 32 || adLen < 16, 9012060);
            // This must come before the Desc test, because "AppdescText" contains "Desc". There is
            // no separate empty code: an empty value has length 0 and fails 9012032.
            if (aName == "AppdescText")
                return Code(len < 16 || len > 50, 9012032);
            if (aName.Contains("Desc"))
                return Code(empty, 9012012) ?? Wild(CommonValidate.DescWildValid(aValue)) ?? Wild(CommonValidate.RegionWildValid(aValue)) ?? Code(adLen > 136 || adLen < 16, 9012061);
            if (aName.StartsWith("Appname"))
                return Code(empty, 9012030) ?? Code(len > 24, 9012031);
            // Download urls check emptiness, length and scheme, but not the account domain.
            if (aName.StartsWith("IosdownloadUrl"))
                return Code(empty, 90120372) ?? Code(len > 1024, 90120362) ?? Code(!CommonValidate.CheckURLHttpHeader(aValue), 9011510);
            if (aName.StartsWith("AndroiddownloadUrl"))
                return Code(empty, 9011552) ?? Code(len > 1024, 9011535) ?? Code(!CommonValidate.CheckURLHttpHeader(aValue), 9011548);
            if (aName == "PicImg")
                return Code(empty, 9012016);
            // TelPhone is checked only for emptiness, with a literal message rather than a code.
            if (aName == "TelPhone" && empty)
                return new ValidResult { IsError = true, Message = "推广电话不能为空" };
            // Null lets the field pass.
            return null;
        }

        /// <summary>
        /// Wild passes an error through and turns a success into null, so the ?? chain goes on to
        /// the next rule.
        /// </summary>
        private static ValidResult Wild(ValidResult aResult)
        {
            return aResult != null && aResult.IsError ? aResult : null;
        }

        /// <summary>
        /// Code gives the coded error only when aFailed is true; otherwise it returns null so the
        /// chain continues.
        /// </summary>
        private static ValidResult Code(bool aFailed, int aCode)
        {
            return aFailed ? ErrorManager.GetValidationResult(aCode) : null;
        }
    }
}
