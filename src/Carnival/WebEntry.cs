/*
 * Describes one carnival entry by its number, division, gender, size and grade, with six bowler id
 * slots and optional result fields.
 */
using System;

namespace QuadeRo.Integration.Carnival
{
    public class WebEntry
    {
        public int Number { get; set; }
        public int DivisionId { get; set; }
        public int GenderId { get; set; }
        public int Size { get; set; }
        public string Grade { get; set; }

        /// <summary>
        /// Every field from here down is nullable, so an entry can exist before it has a squad,
        /// lane, bowlers, score, rank or prize.
        /// </summary>
        public Guid? SquadGuid { get; set; }
        public int? TotalScore { get; set; }
        public int? Lane { get; set; }
        /// <summary>
        /// These are six fixed slots for bowler ids, and a null slot is left empty.
        /// </summary>
        public int? Bowler1 { get; set; }
        public int? Bowler2 { get; set; }
        public int? Bowler3 { get; set; }
        public int? Bowler4 { get; set; }
        public int? Bowler5 { get; set; }
        public int? Bowler6 { get; set; }
        public int? Rank { get; set; }
        public decimal? Prize { get; set; }
        public string Name { get; set;  }
    }
}
