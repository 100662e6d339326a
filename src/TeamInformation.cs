/*
 * Plain data for a team: id, name, optional gender and optional sub-team number.
 */
namespace QuadeRo.Integration
{
    public class TeamInformation
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public Gender? Gender { get; set; }
        public int? SubTeam { get; set; }
    }
}
