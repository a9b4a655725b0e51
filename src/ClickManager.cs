// A declaration only: the delegate type that DelegateFactory binds Lua functions to.
public class ClickManager
{
    public delegate void ClickGroundDelegate(UnityEngine.Vector3 point);
}
