/*
 * Plain data holder for one bowler: id, names, membership text, optional average and team, gender,
 * and a seed or position number.
 */
namespace QuadeRo.Integration
{
    public class BowlerInformation
    {
        public int Id { get; set; }
        public string Firstname { get; set; }
        public string Surname { get; set; }
        public string Membership { get; set; }
        public int? Average { get; set; }
        public Gender Gender { get; set; }
        public int? TeamId { get; set; }
        public int SeedOrPosition { get; set; }
    }
}
