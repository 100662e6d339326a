/*
 * Holds one bowler's three-game series within an entry: three scores, a Total, a Position and
 * frame data for each game. Total is a stored field and is not computed from Score1 to Score3.
 */
namespace QuadeRo.Integration.Carnival
{
    public class WebSeries
    {
        public int SeriesId { get; set; }
        public int BowlerId { get; set; }
        public int EntryNumber { get; set; }
        public int Score1 { get; set; }
        public int Score2 { get; set; }
        public int Score3 { get; set; }
        public int Total { get; set; }
        public int Position { get; set; }
        public WebFrameData Frames1 { get; set; }
        public WebFrameData Frames2 { get; set; }
        public WebFrameData Frames3 { get; set; }
    }
}
