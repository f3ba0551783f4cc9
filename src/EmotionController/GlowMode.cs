/*
 * Two glow modes with fixed integer values, Manual zero and CombatPulse one.
 */
namespace EmotionController
{
    public enum GlowMode
    {
        Manual = 0,
        CombatPulse = 1,
    }
}
