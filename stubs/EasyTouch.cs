// Stand-in for EasyTouch (HedgehogTeam.EasyTouch): the swipe directions that the game's Lua scripts use.
namespace HedgehogTeam.EasyTouch
{
    public class EasyTouch
    {
        public enum SwipeDirection { None, Left, Right, Up, Down, UpLeft, UpRight, DownLeft, DownRight, Other, All }
    }
}
