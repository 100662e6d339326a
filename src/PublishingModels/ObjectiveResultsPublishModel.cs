/*
 * Publishes one objective's results by Guid and Id, with a title and bowler rows. CutLine,
 * HandicapPer and HandicapThreshold are optional values that this class only stores and never
 * applies.
 */
using System;
using System.Collections.Generic;

namespace QuadeRo.Integration.PublishingModels
{
    public class ObjectiveResultsPublishModel
    {
        public Guid UniqueIdentifier { get; set; }
        public int Id { get; set; }
        public int? CutLine { get; set; }
        public string Title { get; set; }
        public List<ObjectiveBowlerResultsPublishModel> Bowlers { get; set; }
        public int? HandicapPer { get; set; }
        public int? HandicapThreshold { get; set; }
    }
}
