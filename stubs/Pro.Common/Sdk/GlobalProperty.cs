// Stand-in for the SDK's global names (Jwsem.MainSDK.Common.GlobalProperty): the cache folder and default-region file names.
namespace Jwsem.MainSDK.Common
{
    public class GlobalProperty
    {
        public static readonly GlobalProperty Global = new GlobalProperty();

        public string BCacheDirName = "Cache";
        public string BCheckRankingPath = "CheckRanking";
        public string CORRECT_REGION = "_DefRegion.ini";
        public string CITY = "CITY";
        public string CITYNAME = "CITYNAME";
    }
}
