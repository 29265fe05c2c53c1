/// <summary>
/// Indices into AudioManager.audiosource, in the array's order. Slot 5 is the button's.
/// </summary>
public enum AudioName
{
    BGM,
    RocketShoot,
    BoxHit,
    BoxBlast,
    BlastRocket
}
