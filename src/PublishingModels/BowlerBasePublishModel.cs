/*
 * Bowler fields for publishing: names, optional average, membership text and gender, with no
 * identifier.
 */
using QuadeRo.Integration.Membership;

namespace QuadeRo.Integration.PublishingModels
{
    public class BowlerBasePublishModel
    {
        public string Firstname { get; set; }
        public string Surname { get; set; }
        public int? Average { get; set; }
        public string Membership { get; set; }
        public Gender Gender { get; set; }
    }
}
