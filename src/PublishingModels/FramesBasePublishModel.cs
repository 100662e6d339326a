/*
 * Holds one game's frame detail for publishing: an IsPindicated flag, per-ball values, one value
 * per frame, Average and Handicap, a decimal speed for each ball and a string Count for each ball.
 * Each per-ball group uses the same layout, with two slots for frames 1 to 9 and three for frame
 * 10, so each group has 21 fields. Everything except the flag is nullable, so a game that is
 * partly recorded serialises with the missing values empty.
 */
using System.Runtime.Serialization;

namespace QuadeRo.Integration.PublishingModels
{
    [DataContract]
    public class FramesBasePublishModel
    {
        /// <summary>
        /// No [DataMember] sets an Order, so DataContractSerializer writes elements in ordinal
        /// alphabetical order rather than declaration order. For example, Frame1, Frame10,
        /// Frame10_1, Frame10_2 and Frame10_3 all come before Frame1_1, because '0' sorts before
        /// '_'. The serializer expects that order when it reads, so renaming a member moves its
        /// element and changes how existing XML maps onto it.
        /// </summary>
        [DataMember] public bool IsPindicated { get; set; }

        /// <summary>
        /// FrameN_B holds slot B of frame N, and null means that slot has no value.
        /// </summary>
        [DataMember] public short? Frame1_1 { get; set; }
        [DataMember] public short? Frame1_2 { get; set; }
        [DataMember] public short? Frame2_1 { get; set; }
        [DataMember] public short? Frame2_2 { get; set; }
        [DataMember] public short? Frame3_1 { get; set; }
        [DataMember] public short? Frame3_2 { get; set; }
        [DataMember] public short? Frame4_1 { get; set; }
        [DataMember] public short? Frame4_2 { get; set; }
        [DataMember] public short? Frame5_1 { get; set; }
        [DataMember] public short? Frame5_2 { get; set; }
        [DataMember] public short? Frame6_1 { get; set; }
        [DataMember] public short? Frame6_2 { get; set; }
        [DataMember] public short? Frame7_1 { get; set; }
        [DataMember] public short? Frame7_2 { get; set; }
        [DataMember] public short? Frame8_1 { get; set; }
        [DataMember] public short? Frame8_2 { get; set; }
        [DataMember] public short? Frame9_1 { get; set; }
        [DataMember] public short? Frame9_2 { get; set; }
        /// <summary>
        /// Frame 10 gets a third slot because ten-pin rules give a bonus ball there after a strike
        /// or spare.
        /// </summary>
        [DataMember] public short? Frame10_1 { get; set; }
        [DataMember] public short? Frame10_2 { get; set; }
        [DataMember] public short? Frame10_3 { get; set; }

        /// <summary>
        /// This is one value per frame, kept apart from the per-ball slots; this class never
        /// derives one from the other.
        /// </summary>
        [DataMember] public short? Frame1 { get; set; }
        [DataMember] public short? Frame2 { get; set; }
        [DataMember] public short? Frame3 { get; set; }
        [DataMember] public short? Frame4 { get; set; }
        [DataMember] public short? Frame5 { get; set; }
        [DataMember] public short? Frame6 { get; set; }
        [DataMember] public short? Frame7 { get; set; }
        [DataMember] public short? Frame8 { get; set; }
        [DataMember] public short? Frame9 { get; set; }
        [DataMember] public short? Frame10 { get; set; }
        /// <summary>
        /// Average and Handicap share the short? type of the frame values, and nothing here
        /// computes them.
        /// </summary>
        [DataMember] public short? Average { get; set; }
        [DataMember] public short? Handicap { get; set; }

        /// <summary>
        /// Speeds are decimal rather than short but follow the same frame and slot naming as the
        /// ball values.
        /// </summary>
        [DataMember] public decimal? FrameSpeed1_1 { get; set; }
        [DataMember] public decimal? FrameSpeed1_2 { get; set; }
        [DataMember] public decimal? FrameSpeed2_1 { get; set; }
        [DataMember] public decimal? FrameSpeed2_2 { get; set; }
        [DataMember] public decimal? FrameSpeed3_1 { get; set; }
        [DataMember] public decimal? FrameSpeed3_2 { get; set; }
        [DataMember] public decimal? FrameSpeed4_1 { get; set; }
        [DataMember] public decimal? FrameSpeed4_2 { get; set; }
        [DataMember] public decimal? FrameSpeed5_1 { get; set; }
        [DataMember] public decimal? FrameSpeed5_2 { get; set; }
        [DataMember] public decimal? FrameSpeed6_1 { get; set; }
        [DataMember] public decimal? FrameSpeed6_2 { get; set; }
        [DataMember] public decimal? FrameSpeed7_1 { get; set; }
        [DataMember] public decimal? FrameSpeed7_2 { get; set; }
        [DataMember] public decimal? FrameSpeed8_1 { get; set; }
        [DataMember] public decimal? FrameSpeed8_2 { get; set; }
        [DataMember] public decimal? FrameSpeed9_1 { get; set; }
        [DataMember] public decimal? FrameSpeed9_2 { get; set; }
        [DataMember] public decimal? FrameSpeed10_1 { get; set; }
        [DataMember] public decimal? FrameSpeed10_2 { get; set; }
        [DataMember] public decimal? FrameSpeed10_3 { get; set; }

        /// <summary>
        /// Counts are strings, so they keep text exactly as given rather than numbers, and they use
        /// the same 21-slot layout.
        /// </summary>
        [DataMember] public string Count1_1 { get; set; }
        [DataMember] public string Count1_2 { get; set; }
        [DataMember] public string Count2_1 { get; set; }
        [DataMember] public string Count2_2 { get; set; }
        [DataMember] public string Count3_1 { get; set; }
        [DataMember] public string Count3_2 { get; set; }
        [DataMember] public string Count4_1 { get; set; }
        [DataMember] public string Count4_2 { get; set; }
        [DataMember] public string Count5_1 { get; set; }
        [DataMember] public string Count5_2 { get; set; }
        [DataMember] public string Count6_1 { get; set; }
        [DataMember] public string Count6_2 { get; set; }
        [DataMember] public string Count7_1 { get; set; }
        [DataMember] public string Count7_2 { get; set; }
        [DataMember] public string Count8_1 { get; set; }
        [DataMember] public string Count8_2 { get; set; }
        [DataMember] public string Count9_1 { get; set; }
        [DataMember] public string Count9_2 { get; set; }
        [DataMember] public string Count10_1 { get; set; }
        [DataMember] public string Count10_2 { get; set; }
        [DataMember] public string Count10_3 { get; set; }
    }
}
