/*
 * Maps a Grade string to an Override string, tagged with a Code.
 */
namespace QuadeRo.Integration.Carnival
{
    public class WebGradeOverride
    {
        public string Grade { get; set; }
        public string Override { get; set; }
        public string Code { get; set; }
    }
}
