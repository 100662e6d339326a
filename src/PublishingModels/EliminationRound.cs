/*
 * Groups a round's matches under its Number, and Matches is null until assigned.
 */
using System.Collections.Generic;

namespace QuadeRo.Integration.PublishingModels
{
    public class EliminationRound
    {
        public int Number { get; set; }
        public List<EliminationMatch> Matches { get; set; }
    }
}
