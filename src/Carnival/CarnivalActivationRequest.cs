/*
 * Plain property bag that groups a carnival's title, start date, director, slug, software version
 * and Guid, with no logic or validation.
 */
using System;

namespace QuadeRo.Integration.Carnival
{
    public class CarnivalActivationRequest
    {
        public string Title { get; set; }
        public DateTime StartDate { get; set; }
        public string Director { get; set; }
        public string Slug { get; set; }
        public string SoftwareVersion { get; set; }
        public Guid Guid { get; set; }
    }
}
