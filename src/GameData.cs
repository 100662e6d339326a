/*
 * Frame publish model marked for data-contract serialization, adding a row number and a game
 * number as data members.
 */
using System.Runtime.Serialization;
using QuadeRo.Integration.PublishingModels;

namespace QuadeRo.Integration
{
    [DataContract]
    public class GameData : FramesBasePublishModel
    {
        [DataMember]
        public int RowNumber { get; set; }
        [DataMember]
        public int GameNumber { get; set; }
    }
}
