/// <summary>
/// Kinds of bricks in the chain; Normal breaks after the level's brickFallTime and Clearance is the
/// gate at the end.
/// </summary>
public enum BrickType
{
    Normal,
    Solid,
    Glass,
    Trap,
    Stab,
    Fly,
    Clearance
}
