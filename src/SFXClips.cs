/// <summary>
/// The pickup sounds' slots in SFXManager.SoundEffects; the other slots are played by number.
/// </summary>
public enum SFXClips
{
    BlackHole = 3,
    Bouncy = 7,
    Magnet = 8
}
