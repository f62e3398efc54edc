// Stand-in for the maker's ad platform SDK (account list, login status, report rows, stored report files).
// No network: it answers from JSON files in one folder (PlatformSdk.DataFolder):
//   accounts.json            [ResGetAccList]
//   login.json               { "<account id>": "<LoginResultType name>" }
//   files.json               [report file rows with "AccountID"]
//   reports/<id>/<level>.json [report rows with "RDate"]
//   rankhosts.json           [host names the rank check matches by whole URL]
// and returns nothing when the files hold nothing.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Pro.PlatformShenma;
using Privonex.MainSDK.Models;

namespace Privonex.MainSDK.Models
{
    public class ResGetAccList
    {
        public long AccID;
        public string AccName;
        public ShenmaData ShenmaData = new ShenmaData();
    }

    public class ShenmaData
    {
        public int IsCloud;
    }
}

namespace Pro.PlatformShenma
{
    public enum LoginResultType
    {
        请求成功,
        未绑定apikey,
        未登录,
        登录失败,
        账户不存在
    }

    public class CheckLoginResult
    {
        public LoginResultType ResultType;
    }
}

namespace Privonex.MainSDK
{
    public static class PlatformSdk
    {
        public static string DataFolder = Path.Combine(AppContext.BaseDirectory, "platform");

        private static JToken Read(params string[] path)
        {
            string file = Path.Combine(new[] { DataFolder }.Concat(path).ToArray());
            return File.Exists(file) ? JToken.Parse(File.ReadAllText(file)) : null;
        }

        public static List<ResGetAccList> GetAccountList()
        {
            return (Read("accounts.json") as JArray)?.ToObject<List<ResGetAccList>>() ?? new List<ResGetAccList>();
        }

        public static CheckLoginResult CheckLoginStatus(long accountId)
        {
            if (!GetAccountList().Exists(a => a.AccID == accountId))
                return new CheckLoginResult { ResultType = LoginResultType.账户不存在 };
            string state = (string)(Read("login.json") as JObject)?[accountId.ToString()];
            if (state == null)
                return new CheckLoginResult { ResultType = LoginResultType.未登录 };
            return new CheckLoginResult { ResultType = Enum.TryParse(state, out LoginResultType t) ? t : LoginResultType.登录失败 };
        }

        /// <summary>Rows of one report level for the account whose RDate falls on the days start..end.</summary>
        public static List<T> GetReport<T>(long accountId, string level, DateTime start, DateTime end)
        {
            var rows = Read("reports", accountId.ToString(), level + ".json") as JArray;
            if (rows == null) return new List<T>();
            return rows.Where(r => r["RDate"] != null && r.Value<DateTime>("RDate").Date >= start.Date && r.Value<DateTime>("RDate").Date <= end.Date)
                .Select(r => r.ToObject<T>()).ToList();
        }

        /// <summary>The rank check's shared hosts, a JSON array of host names; "[]" when none are set.</summary>
        public static string GetRankHostIgnoreds()
        {
            return Read("rankhosts.json")?.ToString(Formatting.None) ?? "[]";
        }

        public static List<T> GetReportFiles<T>(long accountId)
        {
            var rows = Read("files.json") as JArray;
            if (rows == null) return new List<T>();
            return rows.Where(r => r.Value<long>("AccountID") == accountId).Select(r => r.ToObject<T>()).ToList();
        }
    }
}
