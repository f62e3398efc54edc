namespace Editor.Application.Manager
{
    using System.Collections.Concurrent;

    /// <summary>
    /// 推广记录管理
    /// </summary>
    public class QuotaManager
    {
        /// <summary>
        /// 推广额度保存记录,key:账户ID,value:推广额度(-1表示关闭预算调控功能)
        /// </summary>
        private static ConcurrentDictionary<long, int> quotas;

        /// <summary>
        /// 获取该账户最新推广额度
        /// </summary>
        /// <param name="aIndex">账户ID</param>
        /// <returns>推广额度(-1表示关闭预算调控功能)</returns>
        public static int GetQuota(long aIndex)
        {
            // An account with no stored quota reads as -1, the same value that marks budget
            // control as off, so "never set" and "turned off" look alike to callers.
            if (quotas.ContainsKey(aIndex))
            {
                return quotas[aIndex];
            }

            return -1;
        }

        /// <summary>
        /// 设置该账户推广额度
        /// </summary>
        /// <param name="aIndex">账户ID</param>
        /// <param name="aQuota">推广额度(-1表示关闭预算调控功能)</param>
        public static void SetQuota(long aIndex, int aQuota)
        {
            // The indexer adds or overwrites, so setting the same account twice keeps only the
            // last quota.
            quotas[aIndex] = aQuota;
        }

        /// <summary>
        /// 初始化推广额度缓存
        /// </summary>
        static QuotaManager()
        {
            // Built once in the static constructor, so the map exists before any static call and
            // is shared by every caller.
            quotas = new ConcurrentDictionary<long, int>();
        }
    }
}
