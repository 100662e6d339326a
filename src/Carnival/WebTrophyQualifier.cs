/*
 * Records a qualifier by name, membership string and integer gender, with a nullable Rank and
 * Average.
 */
namespace QuadeRo.Integration.Carnival
{
    public class WebTrophyQualifier
    {
        public string Surname { get; set; }
        public string Firstname { get; set; }
        public int? Rank { get; set; }
        public int? Average { get; set; }
        public string Membership { get; set; }
        public int Gender { get; set; }
    }
}
