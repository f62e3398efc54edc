/*
 * Copies one row of a keyword query into an MKeyword model, and fills a new MKeyword with defaults
 * before it is added. ReaderToModel either reads every known column through the model's SqlSet
 * methods, or, when a column list is given, reads only those columns and routes each one by name
 * through a switch. SetAddDefaultBase assigns a UUID from GuidFactory for the given DBKey and
 * resets the status, tag, pause, quality, rank and time fields, leaving word, price, URL, match
 * type and plan or group fields as they were. Both methods log any exception and return without
 * rethrowing, so callers get no signal that a fill failed.
 */
namespace Editor.BLL.EditorDB
{
	using System;
	using System.Data;
	using System.Data.Common;
	using Pro.Common;
	using Editor.BLL.Factory;
	using Editor.Domain;
	using Editor.Domain.Common;
	using Editor.Domain.CommEnum;
	using Editor.Domain.SQL;
	using Editor.Domain.SQL.Model;
	using Editor.Domain.EditorDB;
	using Editor.DalSQLite;
	
	public partial class BKeyword
	{
		/// <summary>
		/// Reads from the reader's current row, so the caller must already have advanced it; each
		/// raw value, DBNull included, goes to the model's SqlSet method, which handles the
		/// conversion.
		/// </summary>
		public static void ReaderToModel(DbDataReader aReader, MKeyword aTargetModel, params SqlColumn[] aColumns)
		{
			try
			{
				// A null target returns before anything is read, so no error is logged.
				if (aTargetModel == null)
				{
					return ;
				}
				//默认全部数据，实际中应该最大限度发挥列集的作用，以控制必须数据
				if ((aColumns == null) || (aColumns.Length == 0))
				{
					// This full read needs all 35 column names in the result set; if the query
					// selected fewer, the first missing name throws, and the setters already
					// called stay applied.
					aTargetModel.SqlSetUUID(aReader["UUID"]);
					aTargetModel.SqlSetID(aReader["ID"]);
					aTargetModel.SqlSetPlanUUID(aReader["PlanUUID"]);
					aTargetModel.SqlSetPlanID(aReader["PlanID"]);
					aTargetModel.SqlSetGroupUUID(aReader["GroupUUID"]);
					aTargetModel.SqlSetGroupID(aReader["GroupID"]);
					aTargetModel.SqlSetConflictsStatus(aReader["ConflictsStatus"]);
					aTargetModel.SqlSetRepeatStatus(aReader["RepeatStatus"]);
					aTargetModel.SqlSetOnlineStatus(aReader["OnlineStatus"]);
					aTargetModel.SqlSetLocalStatus(aReader["LocalStatus"]);
					aTargetModel.SqlSetTag(aReader["Tag"]);
					aTargetModel.SqlSetTagBak(aReader["TagBak"]);
					aTargetModel.SqlSetWord(aReader["Word"]);
					aTargetModel.SqlSetWordBak(aReader["WordBak"]);
					aTargetModel.SqlSetWordLength(aReader["WordLength"]);
					aTargetModel.SqlSetWordLengthBak(aReader["WordLengthBak"]);
					aTargetModel.SqlSetPinYin(aReader["PinYin"]);
					aTargetModel.SqlSetPinYinBak(aReader["PinYinBak"]);
					aTargetModel.SqlSetRepeat(aReader["Repeat"]);
					aTargetModel.SqlSetRepeatBak(aReader["RepeatBak"]);
					aTargetModel.SqlSetPrice(aReader["Price"]);
					aTargetModel.SqlSetPriceBak(aReader["PriceBak"]);
					aTargetModel.SqlSetVisitUrl(aReader["VisitUrl"]);
					aTargetModel.SqlSetVisitUrlBak(aReader["VisitUrlBak"]);
					aTargetModel.SqlSetMatchType(aReader["MatchType"]);
					aTargetModel.SqlSetMatchTypeBak(aReader["MatchTypeBak"]);
					aTargetModel.SqlSetPause(aReader["Pause"]);
					aTargetModel.SqlSetPauseBak(aReader["PauseBak"]);
					aTargetModel.SqlSetQuality(aReader["Quality"]);
					aTargetModel.SqlSetReason(aReader["Reason"]);
					aTargetModel.SqlSetLastUpdateTime(aReader["LastUpdateTime"]);
					aTargetModel.SqlSetRank(aReader["Rank"]);
					aTargetModel.SqlSetRankTime(aReader["RankTime"]);
					aTargetModel.SqlSetRankRegion(aReader["RankRegion"]);
					aTargetModel.SqlSetTabs(aReader["Tabs"]);
				}
				else
				{
					foreach (SqlColumn _tmpColumn in aColumns)
					{
						// The value is fetched before the switch, so every listed column must
						// exist in the reader even if no case handles it. For example, columns
						// {Word, Price} call only SqlSetWord and SqlSetPrice, and every other
						// field keeps its earlier value.
						object realData = aReader[_tmpColumn.ColumnName];
						// String cases compare exactly, so a name that differs only in letter case
						// matches no case and its value is dropped.
						switch (_tmpColumn.ColumnName)
						{
							case "UUID":
								aTargetModel.SqlSetUUID(realData);
								break;
							case "ID":
								aTargetModel.SqlSetID(realData);
								break;
							case "PlanUUID":
								aTargetModel.SqlSetPlanUUID(realData);
								break;
							case "PlanID":
								aTargetModel.SqlSetPlanID(realData);
								break;
							case "GroupUUID":
								aTargetModel.SqlSetGroupUUID(realData);
								break;
							case "GroupID":
								aTargetModel.SqlSetGroupID(realData);
								break;
							case "ConflictsStatus":
								aTargetModel.SqlSetConflictsStatus(realData);
								break;
							case "RepeatStatus":
								aTargetModel.SqlSetRepeatStatus(realData);
								break;
							case "OnlineStatus":
								aTargetModel.SqlSetOnlineStatus(realData);
								break;
							case "LocalStatus":
								aTargetModel.SqlSetLocalStatus(realData);
								break;
							case "Tag":
								aTargetModel.SqlSetTag(realData);
								break;
							case "TagBak":
								aTargetModel.SqlSetTagBak(realData);
								break;
							case "Word":
								aTargetModel.SqlSetWord(realData);
								break;
							case "WordBak":
								aTargetModel.SqlSetWordBak(realData);
								break;
							case "WordLength":
								aTargetModel.SqlSetWordLength(realData);
								break;
							case "WordLengthBak":
								aTargetModel.SqlSetWordLengthBak(realData);
								break;
							case "PinYin":
								aTargetModel.SqlSetPinYin(realData);
								break;
							case "PinYinBak":
								aTargetModel.SqlSetPinYinBak(realData);
								break;
							case "Repeat":
								aTargetModel.SqlSetRepeat(realData);
								break;
							case "RepeatBak":
								aTargetModel.SqlSetRepeatBak(realData);
								break;
							case "Price":
								aTargetModel.SqlSetPrice(realData);
								break;
							case "PriceBak":
								aTargetModel.SqlSetPriceBak(realData);
								break;
							case "VisitUrl":
								aTargetModel.SqlSetVisitUrl(realData);
								break;
							case "VisitUrlBak":
								aTargetModel.SqlSetVisitUrlBak(realData);
								break;
							case "MatchType":
								aTargetModel.SqlSetMatchType(realData);
								break;
							case "MatchTypeBak":
								aTargetModel.SqlSetMatchTypeBak(realData);
								break;
							case "Pause":
								aTargetModel.SqlSetPause(realData);
								break;
							case "PauseBak":
								aTargetModel.SqlSetPauseBak(realData);
								break;
							case "Quality":
								aTargetModel.SqlSetQuality(realData);
								break;
							case "Reason":
								aTargetModel.SqlSetReason(realData);
								break;
							case "LastUpdateTime":
								aTargetModel.SqlSetLastUpdateTime(realData);
								break;
							case "Rank":
								aTargetModel.SqlSetRank(realData);
								break;
							case "RankTime":
								aTargetModel.SqlSetRankTime(realData);
								break;
							case "RankRegion":
								aTargetModel.SqlSetRankRegion(realData);
								break;
							case "Tabs":
								aTargetModel.SqlSetTabs(realData);
								break;
						}
					}
				}
			}
			catch (Exception ex)
			{
				// The error is logged and swallowed, so the model may be left partly filled.
				LogManager.Instance().Print.Error(ex);
				return ;
			}
		}
		
		/// <summary>
		/// A null source does nothing; every call replaces the UUID, so calling it on a model that
		/// already has one changes that model's identity.
		/// </summary>
		public static void SetAddDefaultBase(DBKey aKey, MKeyword aSource)
		{
			try
			{
				if (aSource != null)
				{
					aSource.UUID = GuidFactory.GetGuid(aKey);
					// ID 0 marks a keyword with no server-side identifier yet; it pairs with the
					// None online status below.
					aSource.ID = 0;
					aSource.ConflictsStatus = 0; 
					aSource.RepeatStatus = 0; 
					// A keyword starts with the None online status and an empty local status
					// string.
					aSource.OnlineStatus = EOnlineStatus.None;
					aSource.LocalStatus = string.Empty;
					aSource.Tag = ETagType.Default;
					// The current tag and its backup copy start equal.
					aSource.TagBak = ETagType.Default;
					// New keywords start paused, with the backup pause value matching.
					aSource.Pause = EPause.pause;
					aSource.PauseBak = EPause.pause;
					aSource.Quality = 0; 
					aSource.Reason = string.Empty;
					// Uses local time from DateTime.Now, not UTC.
					aSource.LastUpdateTime = DateTime.Now;
					aSource.Rank = string.Empty;
					aSource.RankTime = 0;
					aSource.RankRegion = string.Empty;
					aSource.Tabs = 0;
				}
			}
			catch (Exception ex)
			{
				// Failures are logged only; fields set before the exception keep their new values.
				LogManager.Instance().Print.Error(ex);
				return ;
			}
		}
	}
}
