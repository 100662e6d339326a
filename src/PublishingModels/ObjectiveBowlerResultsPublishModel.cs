/*
 * Holds one bowler's published results in an objective: squad, game list, scratch and total,
 * optional carry-in figures, and an optional rank with an IsRankEqual flag.
 */
using System.Collections.Generic;

namespace QuadeRo.Integration.PublishingModels
{
    public class ObjectiveBowlerResultsPublishModel : BowlerBasePublishModel
    {
        public int? BowlerId { get; set; }
        public int SquadId { get; set; }
        public string SquadLabel { get; set; }
        public List<GameBasePublishModel> Games { get; set; }
        public int Scratch { get; set; }
        public int Total { get; set; }
        public int? CarryIn { get; set; }
        public int? CarryGames { get; set; }
        /// <summary>
        /// The integer Average is stored next to the double ActualAverage, and this class does not
        /// derive either one from Games.
        /// </summary>
        public int Average { get; set; }
        public double ActualAverage { get; set; }
        public int? Rank { get; set; }
        public bool IsRankEqual { get; set; }
    }
}
