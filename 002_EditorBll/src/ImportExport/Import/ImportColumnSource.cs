/*
 * Holds four shared lookup tables, each mapping a string key to an ImportColumnItem.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Editor.BLL.ImportExport.Import
{
	public partial class ImportColumnSource
	{
		/// <summary>
		/// Readonly fixes only the reference after type initialization; the dictionary's entries
		/// can still change and are shared by all callers.
		/// </summary>
		public static readonly Dictionary<string, ImportColumnItem> QH360Column;

		public static readonly Dictionary<string, ImportColumnItem> BaiduColumn;

		public static readonly Dictionary<string, ImportColumnItem> ShenmaColumn;

		public static readonly Dictionary<string, ImportColumnItem> SogouColumn;
	}
}
