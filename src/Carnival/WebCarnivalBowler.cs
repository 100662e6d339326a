/*
 * Flat record for one carnival bowler, keyed by BowlerId; WebSeries and WebTrophyQualifying rows
 * carry the same BowlerId field.
 */
namespace QuadeRo.Integration.Carnival
{
    public class WebCarnivalBowler
    {
        public int BowlerId { get; set; }
        public string Surname { get; set; }
        public string Firstname { get; set; }
        public int DivisionId { get; set; }
        public int GenderId { get; set; }
        public int Average { get; set; }
        public string Zone { get; set; }
        public string MemberNumber { get; set; }
        public string CardData { get; set; }
    }
}
