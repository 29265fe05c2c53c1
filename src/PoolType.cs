/// <summary>
/// One pool for each kind of pooled object.
/// </summary>
public enum PoolType
{
    Blast,
    DoubleHit,
    Enemy
}
