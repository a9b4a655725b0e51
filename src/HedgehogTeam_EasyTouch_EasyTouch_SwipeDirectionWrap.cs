/*
 * Exposes the SwipeDirection enum to Lua scripts through ToLua. Register declares an enum table
 * with eleven named members, each a read-only field backed by a getter callback, plus an IntToEnum
 * function for converting numbers. Each getter, and IntToEnum, pushes one enum value onto the Lua
 * stack and reports one result. Register also installs type-check and push hooks so that ToLua's
 * generic marshalling recognises this enum. Register must run on a LuaState before scripts can
 * read these fields.
 */
using System;
using LuaInterface;
using UObject = UnityEngine.Object;
using UnityEngine.UI;
public class HedgehogTeam_EasyTouch_EasyTouch_SwipeDirectionWrap
{
    public static void Register(LuaState L)
    {
        L.BeginEnum(typeof(HedgehogTeam.EasyTouch.EasyTouch.SwipeDirection));
        // Passing null as the setter registers only a getter, so scripts cannot assign these
        // fields.
        L.RegVar("None", get_None, null);
        L.RegVar("Left", get_Left, null);
        L.RegVar("Right", get_Right, null);
        L.RegVar("Up", get_Up, null);
        L.RegVar("Down", get_Down, null);
        L.RegVar("UpLeft", get_UpLeft, null);
        L.RegVar("UpRight", get_UpRight, null);
        L.RegVar("DownLeft", get_DownLeft, null);
        L.RegVar("DownRight", get_DownRight, null);
        L.RegVar("Other", get_Other, null);
        L.RegVar("All", get_All, null);
        L.RegFunction("IntToEnum", IntToEnum);
        L.EndEnum();
        // These delegates route ToLua's generic checks and pushes for SwipeDirection through
        // CheckType and Push below.
        TypeTraits<HedgehogTeam.EasyTouch.EasyTouch.SwipeDirection>.Check = CheckType;
        StackTraits<HedgehogTeam.EasyTouch.EasyTouch.SwipeDirection>.Push = Push;
    }

    static void Push(IntPtr L, HedgehogTeam.EasyTouch.EasyTouch.SwipeDirection arg)
    {
        ToLua.Push(L, arg);
    }

    /// <summary>
    /// Returns whether the Lua value at stack index pos is accepted as this enum, as
    /// TypeChecker.CheckEnumType judges it.
    /// </summary>
    static bool CheckType(IntPtr L, int pos)
    {
        return TypeChecker.CheckEnumType(typeof(HedgehogTeam.EasyTouch.EasyTouch.SwipeDirection), L, pos);
    }

    /// <summary>
    /// The attribute lets native Lua code call this static method on AOT-compiled platforms. The
    /// method returns 1 because it leaves exactly one value on the stack.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_None(IntPtr L)
    {
        ToLua.Push(L, HedgehogTeam.EasyTouch.EasyTouch.SwipeDirection.None);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Left(IntPtr L)
    {
        ToLua.Push(L, HedgehogTeam.EasyTouch.EasyTouch.SwipeDirection.Left);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Right(IntPtr L)
    {
        ToLua.Push(L, HedgehogTeam.EasyTouch.EasyTouch.SwipeDirection.Right);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Up(IntPtr L)
    {
        ToLua.Push(L, HedgehogTeam.EasyTouch.EasyTouch.SwipeDirection.Up);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Down(IntPtr L)
    {
        ToLua.Push(L, HedgehogTeam.EasyTouch.EasyTouch.SwipeDirection.Down);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UpLeft(IntPtr L)
    {
        ToLua.Push(L, HedgehogTeam.EasyTouch.EasyTouch.SwipeDirection.UpLeft);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UpRight(IntPtr L)
    {
        ToLua.Push(L, HedgehogTeam.EasyTouch.EasyTouch.SwipeDirection.UpRight);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_DownLeft(IntPtr L)
    {
        ToLua.Push(L, HedgehogTeam.EasyTouch.EasyTouch.SwipeDirection.DownLeft);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_DownRight(IntPtr L)
    {
        ToLua.Push(L, HedgehogTeam.EasyTouch.EasyTouch.SwipeDirection.DownRight);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Other(IntPtr L)
    {
        ToLua.Push(L, HedgehogTeam.EasyTouch.EasyTouch.SwipeDirection.Other);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_All(IntPtr L)
    {
        ToLua.Push(L, HedgehogTeam.EasyTouch.EasyTouch.SwipeDirection.All);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int IntToEnum(IntPtr L)
    {
        // lua_tonumber yields a double, and the cast to int truncates toward zero, so 2.9 becomes
        // 2.
        int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
        // A C# enum cast accepts any int, so a number that matches no named member still produces
        // a SwipeDirection value.
        HedgehogTeam.EasyTouch.EasyTouch.SwipeDirection o = (HedgehogTeam.EasyTouch.EasyTouch.SwipeDirection)arg0;
        ToLua.Push(L, o);
        return 1;
    }
}
