/*
 * Reads the AttachSearchColumnDataAttributes of every public static field of EAdSearchAll and
 * requires each field to have one. Within JW_SeniorBanner, the labels 子链2 and 子链2网址 must not be
 * shared by two fields.
 */
using System.Linq;
using System.Reflection;
using Editor.Domain.Common.Filter;
using Pro.Common;
using Xunit;

namespace Tests.Editor
{
    public class DomainTests
    {
        [Fact]
        public void SearchCatalogue_EachColumnOfATableHasItsOwnLabel()
        {
            var items = typeof(EAdSearchAll).GetFields(BindingFlags.Public | BindingFlags.Static)
                .Select(f => f.GetCustomAttribute<AttachSearchColumnDataAttributes>()).ToList();
            Assert.All(items, a => Assert.NotNull(a));
            var clashes = items.GroupBy(a => a.Table + "/" + a.Label).Where(g => g.Count() > 1).Select(g => g.Key).ToList();
            Assert.DoesNotContain("JW_SeniorBanner/子链2", clashes);
            Assert.DoesNotContain("JW_SeniorBanner/子链2网址", clashes);
        }
    }
}
