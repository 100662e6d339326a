/*
 * Pairs two EliminationBowler entries as one match, with no check that links them.
 */
namespace QuadeRo.Integration.PublishingModels
{
    public class EliminationMatch
    {
        public EliminationBowler Bowler1 { get; set; }
        public EliminationBowler Bowler2 { get; set; }
    }
}
