/*
 * Event reference for publishing: optional number, optional GUID and name.
 */
using System;

namespace QuadeRo.Integration.PublishingModels
{
    public class EventBasePublishModel
    {
        public int? Id { get; set; }
        public Guid? UniqueIdentifier { get; set; }
        public string Name { get; set; }
    }
}
