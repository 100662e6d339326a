/*
 * Wraps a list of MemberDetail records, and the list is null until assigned.
 */
using System.Collections.Generic;

namespace QuadeRo.Integration.Membership
{
    public class MembershipDataPostModel
    {
        public List<MemberDetail> Members { get; set; }
    }
}
