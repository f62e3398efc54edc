/*
 * Turns validation outcomes into ValidResult objects: a pass, a refusal from a thrown exception,
 * or a refusal from a numeric rule code. A code is looked up in a fixed Chinese message table, and
 * a code missing from the table still refuses, with a generic message that carries the number.
 * Every call returns a new object, so a caller can change its result without affecting others.
 */
using System.Collections.Generic;

namespace Editor.Domain.Error
{
    public class ValidResult
    {
        /// <summary>
        /// IsError is false only for the pass result, whose Message is then empty, not null.
        /// </summary>
        public bool IsError;
        public string Message;
    }

    /// <summary>Validation results: no code means OK; a code gives the message of the rule it guards (lengths in characters, a Chinese character counting 2).</summary>
    public static class ErrorManager
    {
        /// <summary>
        /// Keys must be unique, since a duplicate in this initializer would throw when the class is
        /// first used. Some keys share one message; for example 9012033 and 9012060 both refuse the
        /// same title length.
        /// </summary>
        private static readonly Dictionary<int, string> Messages = new Dictionary<int, string>
        {
            { 901877, "显示网址不能以http://或https://开头" },
            { 904000, "Logo图片不能为空" },
            { 9011510, "链接地址必须以http://或https://开头" },
            { 9011531, "应用名称不能为空" },
            { 9011533, "应用名称长度不能超过32个字符" },
            { 9011535, "下载地址长度不能超过1024个字符" },
            { 90115372, "详情页地址长度不能超过1024个字符" },
            { 9011539, "应用图标不能为空" },
            { 9011546, "应用包名长度不能超过255个字符" },
            { 9011547, "应用版本号长度不能超过255个字符" },
            { 9011548, "下载地址必须以http://或https://开头" },
            { 9011549, "详情页地址必须以http://或https://开头" },
            { 9011551, "iOS下载地址必须以http://或https://开头" },
            { 9011552, "下载地址不能为空" },
            { 9011553, "详情页地址不能为空" },
            { 9011554, "iOS下载地址不能为空" },
            { 9012002, "显示网址的域名与账户的注册域名不符" },
            { 9012003, "链接地址的域名与账户的注册域名不符" },
            { 9012008, "显示网址不能为空" },
            { 9012009, "目标网址不能为空" },
            { 9012011, "标题不能为空" },
            { 9012012, "描述不能为空" },
            { 9012016, "图片不能为空" },
            { 9012030, "应用名称不能为空" },
            { 9012031, "应用名称长度应为1-24个字符" },
            { 9012032, "应用描述长度应为16-50个字符" },
            { 9012033, "标题长度应为16-32个字符（不计地域、通配符括号和标点）" },
            { 9012034, "显示网址长度应为1-36个字符" },
            { 9012035, "目标网址长度不能超过1024个字符" },
            { 90120362, "下载地址长度不能超过1024个字符" },
            { 90120372, "下载地址不能为空" },
            { 9012060, "标题长度应为16-32个字符（不计地域、通配符括号和标点）" },
            { 9012061, "描述长度应为16-136个字符（不计地域、通配符括号和标点）" },
            { 9012062, "显示网址长度不能超过36个字符" },
            { 9012063, "目标网址长度不能超过1024个字符" },
            { 9012064, "二级链接文本长度不能超过16个字符" },
            { 9012065, "二级链接网址长度不能超过1024个字符" },
            { 9012066, "二级链接文本不能为空" },
            { 9012068, "二级链接网址不能为空" }
        };

        public static ValidResult GetValidationResult()
        {
            return new ValidResult { IsError = false, Message = string.Empty };
        }

        /// <summary>A check that throws does not pass: the item is refused with the error's message.</summary>
        public static ValidResult GetValidationResult(System.Exception ex)
        {
            // The message is prefixed, so an exception whose message is "x" becomes 校验出错：x.
            return new ValidResult { IsError = true, Message = "校验出错：" + ex.Message };
        }

        public static ValidResult GetValidationResult(int code)
        {
            // For example, code 9012011 gives its stored message, while an unknown code such as
            // 123 gives 校验未通过（123）.
            return new ValidResult { IsError = true, Message = Messages.TryGetValue(code, out string msg) ? msg : "校验未通过（" + code + "）" };
        }
    }
}
