/*
 * Plain record of a video's ID, date and name, with its creation time and creator IP.
 */
using System;

namespace BRIRIVEL.Core.Entities.RestreamChecker
{
	public class Record
	{
		public int VideoId { get; set; }
		public DateTime VideoDate { get; set; }
		public string VideoName { get; set; }
		public DateTime Created { get; set; }
		public string CreatorUserIP { get; set; }
	}
}
