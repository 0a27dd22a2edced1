/// <summary>
/// A world-space button: InputController calls OnClick when the pointer presses its collider.
/// </summary>
public interface IInputBehavior
{
    void OnClick();
}
