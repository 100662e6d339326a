/*
 * Carries a member's name, association and number, with current and silver flags and a nullable
 * average; there are no serialization attributes and no logic.
 */
namespace QuadeRo.Integration.Membership
{
    public class MemberValidationModel
    {
        public string Firstname { get; set; }
        public string Surname { get; set; }
        public string Association { get; set; }
        public bool IsCurrent { get; set; }
        public bool IsSilver { get; set; }
        public string Number { get; set; }
        public int? Average { get; set; }
    }
}
