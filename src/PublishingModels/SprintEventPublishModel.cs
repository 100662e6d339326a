/*
 * Publishes a sprint event by Guid, title, slug and start date, with its objective results list,
 * which is null until assigned.
 */
using System;
using System.Collections.Generic;

namespace QuadeRo.Integration.PublishingModels
{
    public class SprintEventPublishModel
    {
        public Guid UniqueIdentifier { get; set; }
        public string Title { get; set; }
        public string Slug { get; set; }
        public DateTime StartDate { get; set; }
        public List<ObjectiveResultsPublishModel> Objectives { get; set; }
    }
}
