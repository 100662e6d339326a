/*
 * Extends the shared bowler publish base with a win flag, five nullable game scores and a double
 * Points value; a null score is simply unset.
 */
namespace QuadeRo.Integration.PublishingModels
{
    public class EliminationBowler : BowlerBasePublishModel
    {
        public bool IsWin { get; set; }
        public int? Score1 { get; set; }
        public int? Score2 { get; set; }
        public int? Score3 { get; set; }
        public int? Score4 { get; set; }
        public int? Score5 { get; set; }
        public double Points { get; set; }
    }
}
