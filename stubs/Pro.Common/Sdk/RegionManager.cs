// Stand-in for the ad platform SDK's region table (Jwsem.shenmaapi.Common.RegionManager and its items):
// read from <PlatformSdk.DataFolder>/regions.json, a list of { areacode, areaname, arealevel, parentareacode };
// arealevel 0 = province (no parent: -1), 1 = city, -1 = the all-regions item (code 0).
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Privonex.MainSDK;

namespace Jwsem.shenmaapi.Common
{
    public class MRegionCodeItem
    {
        public int areacode { get; set; }
        public string areaname { get; set; }
        public int arealevel { get; set; }
        public int parentareacode { get; set; }
    }

    public class MRegionProvinceItem
    {
        public MRegionCodeItem ProvinceItem;
        public List<MRegionCodeItem> CityItems;
    }

    public static class RegionManager
    {
        private static string loadedFrom;
        private static List<MRegionCodeItem> all = new List<MRegionCodeItem>();

        /// <summary>Every region, the all-regions item included (read again when the data folder changes).</summary>
        public static IEnumerable<MRegionCodeItem> AllRegionList
        {
            get
            {
                string file = Path.Combine(PlatformSdk.DataFolder, "regions.json");
                if (loadedFrom != file)
                {
                    all = File.Exists(file) ? JsonConvert.DeserializeObject<List<MRegionCodeItem>>(File.ReadAllText(file)) ?? new List<MRegionCodeItem>() : new List<MRegionCodeItem>();
                    loadedFrom = file;
                }
                return all;
            }
        }

        public static MRegionCodeItem AllRegionItem
        {
            get { return GetRegionItemByCode(0); }
        }

        /// <summary>The region with the code; null when unknown.</summary>
        public static MRegionCodeItem GetRegionItemByCode(int code)
        {
            return AllRegionList.FirstOrDefault(r => r.areacode == code);
        }

        /// <summary>The cities of a province, as a new list (empty when it has none).</summary>
        public static List<MRegionCodeItem> GetCityRegions(int provinceCode)
        {
            return AllRegionList.Where(r => r.arealevel == 1 && r.parentareacode == provinceCode).ToList();
        }

        /// <summary>The province codes in table order.</summary>
        public static List<int> GetRegions()
        {
            return AllRegionList.Where(r => r.arealevel == 0).Select(r => r.areacode).ToList();
        }
    }

    /// <summary>The platform's search results: the result URLs, in page order, of a word searched from a region.</summary>
    public static class SearchManager
    {
        /// <summary>Reads <DataFolder>/search/<device>/<region>.json ({ "word": [urls] }); empty when nothing is stored.</summary>
        public static List<string> GetResultUrls(string device, string region, string word)
        {
            string file = Path.Combine(PlatformSdk.DataFolder, "search", device, region + ".json");
            if (string.IsNullOrEmpty(word) || !File.Exists(file)) return new List<string>();
            var words = JsonConvert.DeserializeObject<Dictionary<string, List<string>>>(File.ReadAllText(file));
            return words != null && words.TryGetValue(word, out List<string> urls) && urls != null ? urls : new List<string>();
        }
    }
}
