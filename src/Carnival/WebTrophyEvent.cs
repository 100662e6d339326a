/*
 * Identifies a trophy event by EventId, Letter and Name; WebTrophyDivision rows point back to it
 * through EventId.
 */
namespace QuadeRo.Integration.Carnival
{
    public class WebTrophyEvent
    {
        public int EventId { get; set; }
        public string Letter { get; set; }
        public string Name { get; set; }
    }
}
