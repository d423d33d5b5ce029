/*
 * Keeps a process-wide, in-memory list of video records that every caller shares through static
 * methods. Each access to the list locks on the list object itself. GetActiveRecords returns a
 * copy, so callers can enumerate it without holding the lock.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace BRIRIVEL.Core.Entities.RestreamChecker
{
	public static class ListedRecords
	{
		private static List<Record> ActiveRecords = new List<Record>();
		public static readonly DateTime ListCreated = System.DateTime.Now;

		public static List<Record> GetActiveRecords()
		{
			lock (ActiveRecords)
				return new List<Record>(ActiveRecords);
		}

		/// <summary>
		/// No duplicate check is made, so the same videoId can be listed more than once.
		/// </summary>
		public static void AddRecord(int videoId, string videoName, DateTime videoDate)
		{
			Record r = new Record { 
				Created = System.DateTime.Now, 
				VideoId = videoId, 
				CreatorUserIP = GetUserIp(), 
				VideoDate = videoDate, 
				VideoName = videoName, 
			};
			lock (ActiveRecords)
				ActiveRecords.Add(r);
		}

		private static string GetUserIp()
		{
			// Needs an active HTTP request; outside one, HttpContext.Current is null and this
			// throws before the record is added.
			return HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"].ToString();
		}

		/// <summary>
		/// Removes every record with this videoId, including duplicates; an unknown id does
		/// nothing.
		/// </summary>
		public static void RemoveRecord(int videoId)
		{
			lock (ActiveRecords)
				ActiveRecords.RemoveAll(p => p.VideoId == videoId);
		}

		public static bool ContainsVideo(int videoId)
		{
			lock (ActiveRecords)
			{
				var item = ActiveRecords.Find(p => p.VideoId == videoId);
				return item != null;
			}
		}
	}
}
