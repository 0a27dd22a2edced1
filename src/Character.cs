/// <summary>
/// The playable characters; each name is a child of the player object.
/// </summary>
public enum Character
{
    Boy,
    Girl
}
