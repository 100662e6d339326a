/*
 * Extends the member record with a bowler's league figures: average, row number, score list,
 * games, pinfall, the Hsg, Hhg, Hss and Hhs values, and carry-in counts. Every property is a
 * [DataMember], and because the base class is also a data contract, DataContractSerializer writes
 * the inherited members before these.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using QuadeRo.Integration.Membership;

namespace QuadeRo.Integration.League
{
    [DataContract]
    public class BowlerDetail : MemberDetail
    {
        [DataMember]
        public int? Average { get; set; }

        [DataMember]
        public int? RowNumber { get; set; }

        [DataMember]
        public List<ScoreDetail> Scores { get; set; }

        [DataMember]
        public int Games { get; set; }

        [DataMember]
        public int Pinfall { get; set; }

        [DataMember]
        public int Hsg { get; set; }

        [DataMember]
        public int Hhg { get; set; }

        [DataMember]
        public int Hss { get; set; }

        [DataMember]
        public int Hhs { get; set; }

        [DataMember]
        public int CarryIn { get; set; }

        [DataMember]
        public int CarryGames { get; set; }
    }
}
