/*
 * Extends the event publish base with sprint objective results and elimination rounds; both lists
 * are null until assigned.
 */
using System.Collections.Generic;

namespace QuadeRo.Integration.PublishingModels
{
    public class MultiPublishModel : EventBasePublishModel
    {
        public List<ObjectiveResultsPublishModel> SprintObjectives { get; set; }
        public List<EliminationRound> EliminationRounds { get; set; }
    }
}
