// Stand-in for the maker's JSON helper, over Newtonsoft.Json.
using System;
using Newtonsoft.Json;

namespace Pro.Common
{
    public static class MyJson
    {
        /// <summary>Reads a value from JSON text; null (default) when the text is empty or not valid.</summary>
        public static T Deserialize<T>(string json)
        {
            if (string.IsNullOrWhiteSpace(json)) return default(T);
            try
            {
                return JsonConvert.DeserializeObject<T>(json);
            }
            catch (Exception)
            {
                return default(T);
            }
        }
    }
}
