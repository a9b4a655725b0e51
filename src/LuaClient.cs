using LuaInterface;
using UnityEngine;

/// <summary>
/// The start of the Lua side: makes the Lua state, binds the wraps and runs the main Lua file.
/// </summary>
public class LuaClient : MonoBehaviour
{
    [Tooltip("The main Lua file, run at Start.")]
    public string mainLuaFile = "main.lua";

    private LuaState luaState = null;

    public LuaState LuaState => luaState;

    void Start()
    {
        luaState = new LuaState();
        DelegateFactory.Init();
        GameSDKWrap.Register(luaState);
        GridFindWayWrap.Register(luaState);
        HedgehogTeam_EasyTouch_EasyTouch_SwipeDirectionWrap.Register(luaState);
        luaState.DoFile(mainLuaFile);
    }

    void OnApplicationQuit()
    {
        luaState.Dispose();
        luaState = null;
    }
}
