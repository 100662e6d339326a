/*
 * Ties a bowler and a qualifier id to a division, with an optional entry number and score figures.
 * Every score field is nullable, so a qualifying row can exist before any scores are recorded.
 */
namespace QuadeRo.Integration.Carnival
{
    public class WebTrophyQualifying
    {
        public int BowlerId { get; set; }
        public int QualifierId { get; set; }
        public int DivisionId { get; set; }
        public int? EntryNumber { get; set; }
        public int? Scratch { get; set; }
        public int? Handicap { get; set; }
        public int? Total { get; set; }
        public int? AutoQualify { get; set; }
        public string RepStatus { get; set; }
        public int? Rank { get; set; }
        public int? BestGame { get; set; }
        public int? Average { get; set; }
    }
}
