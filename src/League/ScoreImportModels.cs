/*
 * Plain data shapes for teams, weeks and per-bowler score rows, which LeagueDetail holds in lists
 * and Serialise reads. ScoreDetail alone is a data contract, and all of its properties are
 * members.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace QuadeRo.Integration.League
{
    public class TeamDetail
	{
		public string Name { get; set; }

		/// <summary>
		/// Serialise does not write RowNumber.
		/// </summary>
		public int RowNumber { get; set; }

        public List<BowlerDetail> Bowlers { get; set; }
	}

    public class WeekDetail
    {
        public int Number { get; set; }

        public DateTime Date { get; set; }

        public int Round { get; set; }
	}

	[DataContract]
	public class ScoreDetail
	{

		[DataMember]
		public int? Average { get; set; }

		[DataMember]
		public int? RowNumber { get; set; }

		[DataMember]
		public int? Week { get; set; }

		[DataMember]
		public int? Lane { get; set; }

		[DataMember]
		public DateTime Date { get; set; }

		/// <summary>
		/// Serialise writes only the Score fields that have a value, so null marks an absent game
		/// score.
		/// </summary>
		[DataMember]
		public int? Score1 { get; set; }

		[DataMember]
		public int? Score2 { get; set; }

		[DataMember]
		public int? Score3 { get; set; }

		[DataMember]
		public int? Score4 { get; set; }

		[DataMember]
		public int? Score5 { get; set; }

		[DataMember]
		public int? Score6 { get; set; }

		[DataMember]
		public int? Score7 { get; set; }

		[DataMember]
		public int? Score8 { get; set; }

		[DataMember]
		public int? Score9 { get; set; }

		[DataMember]
		public double? TeamPoints { get; set; }

		/// <summary>
		/// Keyed by game number, which Serialise sorts and uses as the N in GameN; entries with a
		/// null value are skipped. Serialise does not read GameFrames.
		/// </summary>
		[DataMember]
		public Dictionary<int, GameData> FrameScores { get; set; }

		[DataMember]
		public List<GameData> GameFrames { get; set; }
	}
}
