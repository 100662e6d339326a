/*
 * One game's published score parts by game number; each part may be absent.
 */
namespace QuadeRo.Integration.PublishingModels
{
    public class GameBasePublishModel
    {
        public int GameNo { get; set; }
        public int? Scratch { get; set; }
        public int? Bonus { get; set; }
        public int? Handicap { get; set; }
        public int? Total { get; set; }
    }
}
