/*
 * Exposes GameSDK to Lua scripts through tolua. Register declares the class, its functions and its
 * fields, and each private callback adapts one member to the Lua C-function convention. Every
 * callback reads its arguments from the Lua stack at fixed indices, calls GameSDK or touches its
 * data, pushes any result and returns how many values it pushed. Instance fields take their
 * receiver at index 1, and every setter reads the new value at index 2; the static Instance and
 * workdir getters read nothing from the stack. Exceptions are caught and turned into Lua errors by
 * toluaL_exception instead of leaving the callback.
 */
using System;
using LuaInterface;

public class GameSDKWrap
{
	/// <summary>
	/// BeginClass and EndClass bracket the registrations, so every RegFunction and RegVar call must
	/// stay between them. The quoted strings are the names Lua scripts use, so renaming a C# method
	/// alone does not change what scripts call.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(GameSDK), typeof(UnityEngine.MonoBehaviour), "GameSDK");
		L.RegFunction("WinExec", new LuaCSFunction(GameSDKWrap.WinExec));
		L.RegFunction("WinExec2", new LuaCSFunction(GameSDKWrap.WinExec2));
		L.RegFunction("getWorkDir", new LuaCSFunction(GameSDKWrap.getWorkDir));
		L.RegFunction("GetmacAddress", new LuaCSFunction(GameSDKWrap.GetmacAddress));
		// Lua's == on two GameSDK values goes through op_Equality, and tostring uses the shared
		// tolua formatter.
		L.RegFunction("__eq", new LuaCSFunction(GameSDKWrap.op_Equality));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// Each RegVar pairs a getter with a setter under one field name; Instance and workdir use
		// static callbacks, and the rest expect an instance as receiver.
		L.RegVar("Instance", new LuaCSFunction(GameSDKWrap.get_Instance), new LuaCSFunction(GameSDKWrap.set_Instance));
		L.RegVar("token", new LuaCSFunction(GameSDKWrap.get_token), new LuaCSFunction(GameSDKWrap.set_token));
		L.RegVar("uid", new LuaCSFunction(GameSDKWrap.get_uid), new LuaCSFunction(GameSDKWrap.set_uid));
		L.RegVar("pf", new LuaCSFunction(GameSDKWrap.get_pf), new LuaCSFunction(GameSDKWrap.set_pf));
		L.RegVar("extend", new LuaCSFunction(GameSDKWrap.get_extend), new LuaCSFunction(GameSDKWrap.set_extend));
		L.RegVar("serverid", new LuaCSFunction(GameSDKWrap.get_serverid), new LuaCSFunction(GameSDKWrap.set_serverid));
		L.RegVar("media", new LuaCSFunction(GameSDKWrap.get_media), new LuaCSFunction(GameSDKWrap.set_media));
		L.RegVar("pf_title", new LuaCSFunction(GameSDKWrap.get_pf_title), new LuaCSFunction(GameSDKWrap.set_pf_title));
		L.RegVar("workdir", new LuaCSFunction(GameSDKWrap.get_workdir), new LuaCSFunction(GameSDKWrap.set_workdir));
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int WinExec(IntPtr L)
	{
		int result;
		try
		{
			// Exactly two arguments are required, so a colon call, which adds the receiver as an
			// extra argument, fails this check.
			ToLua.CheckArgsCount(L, 2);
			string arg0 = ToLua.CheckString(L, 1);
			// The cast truncates toward zero, so 3.9 becomes 3 and -1.5 becomes -1.
			int arg1 = (int)LuaDLL.luaL_checknumber(L, 2);
			int o = GameSDK.WinExec(arg0, arg1);
			LuaDLL.lua_pushinteger(L, o);
			// One value was pushed, so Lua receives the integer from GameSDK.WinExec.
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int WinExec2(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			string arg0 = ToLua.CheckString(L, 1);
			int arg1 = (int)LuaDLL.luaL_checknumber(L, 2);
			GameSDK.WinExec2(arg0, arg1);
			// Nothing is pushed, so a Lua caller of WinExec2 gets no return value, unlike WinExec
			// with the same arguments.
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int getWorkDir(IntPtr L)
	{
		int result;
		try
		{
			// Any argument is rejected, so this must be called with dot syntax;
			// GameSDK:getWorkDir() would pass the class as argument 1 and fail the count.
			ToLua.CheckArgsCount(L, 0);
			string s = GameSDK.getWorkDir();
			LuaDLL.lua_pushstring(L, s);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetmacAddress(IntPtr L)
	{
		int result;
		try
		{
			// Same zero-argument rule as getWorkDir.
			ToLua.CheckArgsCount(L, 0);
			string s = GameSDK.GetmacAddress();
			LuaDLL.lua_pushstring(L, s);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int op_Equality(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			// Both operands are cast to UnityEngine.Object, so Unity's overloaded == decides the
			// result and treats a destroyed object as equal to nil. A non-Unity value makes the
			// cast throw, and it returns to Lua as an error.
			UnityEngine.Object arg0 = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			bool b = arg0 == arg1;
			LuaDLL.lua_pushboolean(L, b);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Instance(IntPtr L)
	{
		int result;
		try
		{
			// Static field, so the stack is not read; ToLua.Push wraps the object for Lua.
			ToLua.Push(L, GameSDK.Instance);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_token(IntPtr L)
	{
		// obj is declared outside the try so the catch can pass it on. If index 1 is nil, obj
		// stays null, the cast succeeds, and the field read then throws NullReferenceException. A
		// receiver of another type throws InvalidCastException at the cast instead.
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			GameSDK gameSDK = (GameSDK)obj;
			string token = gameSDK.token;
			LuaDLL.lua_pushstring(L, token);
			result = 1;
		}
		catch (Exception e)
		{
			// The receiver and a message naming the field go to toluaL_exception, so the error
			// refers to token rather than a bare exception.
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index token on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_uid(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			// Same receiver handling as get_token; only the field and message differ.
			obj = ToLua.ToObject(L, 1);
			GameSDK gameSDK = (GameSDK)obj;
			string uid = gameSDK.uid;
			LuaDLL.lua_pushstring(L, uid);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index uid on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_pf(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			GameSDK gameSDK = (GameSDK)obj;
			string pf = gameSDK.pf;
			LuaDLL.lua_pushstring(L, pf);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index pf on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_extend(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			// Same receiver pattern; a nil receiver fails at the field read on the next lines.
			obj = ToLua.ToObject(L, 1);
			GameSDK gameSDK = (GameSDK)obj;
			string extend = gameSDK.extend;
			LuaDLL.lua_pushstring(L, extend);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index extend on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_serverid(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			GameSDK gameSDK = (GameSDK)obj;
			string serverid = gameSDK.serverid;
			LuaDLL.lua_pushstring(L, serverid);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index serverid on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_media(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			GameSDK gameSDK = (GameSDK)obj;
			string media = gameSDK.media;
			LuaDLL.lua_pushstring(L, media);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index media on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_pf_title(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			// Same receiver pattern as the other instance getters.
			obj = ToLua.ToObject(L, 1);
			GameSDK gameSDK = (GameSDK)obj;
			string pf_title = gameSDK.pf_title;
			LuaDLL.lua_pushstring(L, pf_title);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index pf_title on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_workdir(IntPtr L)
	{
		int result;
		try
		{
			// Static, so no receiver is read; a call through the class and a call through an
			// instance push the same string.
			LuaDLL.lua_pushstring(L, GameSDK.workdir);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Instance(IntPtr L)
	{
		int result;
		try
		{
			// Index 2 holds the value because index 1 is the receiver slot. CheckObject<GameSDK>
			// raises an error for a value of the wrong type before the static field changes.
			GameSDK instance = (GameSDK)ToLua.CheckObject<GameSDK>(L, 2);
			GameSDK.Instance = instance;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_token(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			// A nil receiver passes the cast and only fails at the assignment, after CheckString
			// has run, so a bad value is reported before a missing receiver.
			obj = ToLua.ToObject(L, 1);
			GameSDK gameSDK = (GameSDK)obj;
			string token = ToLua.CheckString(L, 2);
			gameSDK.token = token;
			// Zero results, since a Lua assignment expects no return value.
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index token on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_uid(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			GameSDK gameSDK = (GameSDK)obj;
			// Same order as set_token: value check first, then the assignment that fails on a nil
			// receiver.
			string uid = ToLua.CheckString(L, 2);
			gameSDK.uid = uid;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index uid on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_pf(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			GameSDK gameSDK = (GameSDK)obj;
			string pf = ToLua.CheckString(L, 2);
			gameSDK.pf = pf;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index pf on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_extend(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			GameSDK gameSDK = (GameSDK)obj;
			string extend = ToLua.CheckString(L, 2);
			gameSDK.extend = extend;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index extend on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_serverid(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			GameSDK gameSDK = (GameSDK)obj;
			// Same receiver and value handling as the other instance setters.
			string serverid = ToLua.CheckString(L, 2);
			gameSDK.serverid = serverid;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index serverid on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_media(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			GameSDK gameSDK = (GameSDK)obj;
			string media = ToLua.CheckString(L, 2);
			gameSDK.media = media;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index media on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_pf_title(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			GameSDK gameSDK = (GameSDK)obj;
			// Same pattern as set_token; only the field and message differ.
			string pf_title = ToLua.CheckString(L, 2);
			gameSDK.pf_title = pf_title;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index pf_title on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_workdir(IntPtr L)
	{
		int result;
		try
		{
			// Static, so index 1 is ignored and only the value is read.
			string workdir = ToLua.CheckString(L, 2);
			GameSDK.workdir = workdir;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}
}
