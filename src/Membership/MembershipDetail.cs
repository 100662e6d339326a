/*
 * Holds one membership's flags, payment amount and optional date, season, free text and
 * association. Because it has no [DataContract], DataContractSerializer writes all of its public
 * read-write properties when it is nested in MemberDetail.
 */
namespace QuadeRo.Integration.Membership
{
    using System;

    public class MembershipDetail
    {
        public bool IsConcession { get; set; }
        public bool IsSilver { get; set; }
        public bool IsDisability { get; set; }
        public bool IsJunior { get; set; }
        public bool IsOffline { get; set; }
        public double PaymentAmount { get; set; }
        public DateTime? PaymentDate { get; set; }
        public int Season { get; set; }
        public string FreeText { get; set; }
        public string Association { get; set; }
    }
}
