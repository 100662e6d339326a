/*
 * Flags sit above the pin bits 1 to 512, so they can be ORed with PIN values without collision.
 */
using System;

namespace QuadeRo.Integration.PublishingModels
{
    [Flags]
    public enum FrameValueFlags
    {
        None = 0,
        Split = 1024,
        Correction = 2048,
        Foul = 4096,
    }

    [Flags]
    public enum PointValueFlags
    {
        Win = 8192,
        Draw = 32768,
    }
}
