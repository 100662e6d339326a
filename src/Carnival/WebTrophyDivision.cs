/*
 * Names one division inside a trophy event, identified by the EventId and DivisionId pair, with a
 * handicap flag and an integer Cut.
 */
namespace QuadeRo.Integration.Carnival
{
    public class WebTrophyDivision
    {
        public int EventId { get; set; }
        public int DivisionId { get; set; }
        public string Name { get; set; }
        public bool IsHandicap { get; set; }
        public int Cut { get; set; }
    }
}
