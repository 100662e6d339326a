/*
 * Holds one member's personal and contact details plus a nested MembershipDetail. All of them are
 * [DataMember], so DataContractSerializer writes each one. BowlerDetail extends this class.
 */
using System;
using System.Runtime.Serialization;

namespace QuadeRo.Integration.Membership
{
    [DataContract]
    public class MemberDetail
    {
        [DataMember] public string Sanction { get; set; }
        [DataMember] public string Surname { get; set; }
        [DataMember] public string Firstname { get; set; }
        [DataMember] public string Address { get; set; }
        [DataMember] public string Suburb { get; set; }
        [DataMember] public string Postcode { get; set; }
        [DataMember] public string State { get; set; }
        [DataMember] public string Phone { get; set; }
        [DataMember] public string Mobile { get; set; }
        [DataMember] public DateTime? Birthday { get; set; }
        [DataMember] public string Gender { get; set; }
        [DataMember] public string Email { get; set; }
        [DataMember] public MembershipDetail Membership { get; set; }
        /// <summary>
        /// This nullable flag is separate from the plain bool MembershipDetail.IsDisability, and
        /// this code does not keep the two in step.
        /// </summary>
        [DataMember] public Boolean? IsDisability { get; set; }
    }
}
