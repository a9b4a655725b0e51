// Stand-in for ToLua's C# runtime (LuaInterface), written on the KeraLua package (Lua 5.4): the
// members that the wraps, DelegateFactory and LuaClient call. No Lua error is raised from a C#
// frame: every C# function is reached through one trampoline that catches exceptions, and an error
// result goes back to a small Lua wrapper that raises the error from Lua.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using KeraLua;

namespace LuaInterface
{
    public delegate int LuaCSFunction(IntPtr L);

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class MonoPInvokeCallbackAttribute : Attribute
    {
        public MonoPInvokeCallbackAttribute(Type type) { }
    }

    public class LuaException : Exception
    {
        public LuaException(string message) : base(message) { }
    }

    public class LuaState : IDisposable
    {
        // Returns wrap, which raises a C# function's error from Lua, and class, which makes a class
        // table: its functions, getters ('.get') and setters ('.set'), found along its base ('.base')
        // by __index and __newindex, on an object and on the class table itself.
        const string Boot = @"
local marker = ...
local function pass(...)
  if ... == marker then error((select(2, ...)), 2) end
  return ...
end
local function find(c, k, part)
  while c do
    local v = rawget(part and rawget(c, part) or c, k)
    if v ~= nil then return v end
    c = rawget(c, '.base')
  end
end
local function wrap(f)
  return function(...) return pass(f(...)) end
end
local function class(base)
  local c = {['.get'] = {}, ['.set'] = {}, ['.base'] = base}
  local function set(o, k, v)
    local s = find(c, k, '.set')
    if not s then error('field or property ' .. tostring(k) .. ' does not exist or is read-only', 2) end
    return s(o, v)
  end
  -- A getter takes the object, or nothing on the class table.
  local function index(k, ...)
    local g = find(c, k, '.get')
    if g then return g(...) end
    return find(c, k)
  end
  c.__index = function(o, k) return index(k, o) end
  c.__newindex = set
  return setmetatable(c, {__newindex = set, __index = function(_, k) return index(k) end})
end
return wrap, class";

        static readonly Dictionary<IntPtr, LuaState> states = new Dictionary<IntPtr, LuaState>();
        // The one native entry of every C# function, held here so the GC never frees it.
        static readonly KeraLua.LuaFunction trampoline = Trampoline;

        internal readonly Lua lua;
        // Each C# function that Lua can call, by the index that its closure holds.
        readonly List<LuaCSFunction> functions = new List<LuaCSFunction>();
        // The objects that Lua holds, by the handle that their userdata holds; kept while the state lives.
        readonly List<object> objects = new List<object>();
        readonly Dictionary<object, int> handles = new Dictionary<object, int>();
        // The registry reference of each registered type's class table.
        readonly Dictionary<Type, int> classes = new Dictionary<Type, int>();
        readonly int marker, wrap, newClass;
        Type current;
        string currentName;

        public LuaState()
        {
            lua = new Lua { Encoding = Encoding.UTF8 };
            states[lua.Handle] = this;
            lua.NewTable();
            marker = lua.Ref(LuaRegistry.Index);
            Check(lua, lua.LoadString(Boot, "LuaState"));
            lua.RawGetInteger(LuaRegistry.Index, marker);
            Check(lua, lua.PCall(1, 2, 0));
            newClass = lua.Ref(LuaRegistry.Index);
            wrap = lua.Ref(LuaRegistry.Index);
            // Objects of types that no class is registered for.
            BeginClass(typeof(object), null, null);
            RegFunction("__tostring", ToLua.op_ToString);
            EndClass();
        }

        internal static LuaState Get(IntPtr L) => states[Of(L).MainThread.Handle];

        internal static Lua Of(IntPtr L)
        {
            Lua lua = Lua.FromIntPtr(L);
            lua.Encoding = Encoding.UTF8;
            return lua;
        }

        internal static void Check(Lua lua, LuaStatus status)
        {
            if (status == LuaStatus.OK) return;
            string message = lua.ToString(-1, false);
            lua.Pop(1);
            throw new LuaException(message);
        }

        static int Trampoline(IntPtr L)
        {
            Lua lua = Of(L);
            LuaState state = Get(L);
            int result;
            try
            {
                result = state.functions[(int)lua.ToInteger(Lua.UpValueIndex(1))](L);
            }
            catch (Exception e)
            {
                result = LuaDLL.toluaL_exception(L, e);
            }
            if (result >= 0) return result;
            // The message is on top: the marker below it tells the Lua wrapper to raise it.
            lua.RawGetInteger(LuaRegistry.Index, state.marker);
            lua.Insert(-2);
            return 2;
        }

        /// <summary>
        /// Starts a class table, left on the stack until EndClass; name is the global that scripts use.
        /// </summary>
        public void BeginClass(Type type, Type baseType, string name)
        {
            current = type;
            currentName = name;
            lua.RawGetInteger(LuaRegistry.Index, newClass);
            PushClass(lua, baseType);
            Check(lua, lua.PCall(1, 1, 0));
        }

        public void EndClass()
        {
            if (currentName != null)
            {
                lua.PushCopy(-1);
                lua.SetGlobal(currentName);
            }
            classes[current] = lua.Ref(LuaRegistry.Index);
        }

        /// <summary>
        /// An enum's table is the global named after the type; its values print their names and
        /// compare equal by value.
        /// </summary>
        public void BeginEnum(Type type)
        {
            BeginClass(type, null, type.Name);
            RegFunction("__tostring", ToLua.op_ToString);
            RegFunction("__eq", Equal);
        }

        public void EndEnum() => EndClass();

        public void RegFunction(string name, LuaCSFunction func) => Set(null, name, func);

        public void RegVar(string name, LuaCSFunction get, LuaCSFunction set)
        {
            Set(".get", name, get);
            if (set != null) Set(".set", name, set);
        }

        void Set(string part, string name, LuaCSFunction func)
        {
            if (part != null)
            {
                lua.PushString(part);
                lua.RawGet(-2);
            }
            lua.PushString(name);
            functions.Add(func);
            lua.RawGetInteger(LuaRegistry.Index, wrap);
            lua.PushInteger(functions.Count - 1);
            lua.PushCClosure(trampoline, 1);
            Check(lua, lua.PCall(1, 1, 0));
            lua.RawSet(-3);
            if (part != null) lua.Pop(1);
        }

        static int Equal(IntPtr L)
        {
            LuaDLL.lua_pushboolean(L, Equals(ToLua.ToObject(L, 1), ToLua.ToObject(L, 2)));
            return 1;
        }

        /// <summary>
        /// Pushes the class table of the type's nearest registered class, or nil.
        /// </summary>
        void PushClass(Lua on, Type type)
        {
            while (type != null && !classes.ContainsKey(type)) type = type.BaseType;
            if (type == null) on.PushNil();
            else on.RawGetInteger(LuaRegistry.Index, classes[type]);
        }

        internal void PushObject(Lua on, object o)
        {
            if (!handles.TryGetValue(o, out int handle))
            {
                handle = objects.Count;
                objects.Add(o);
                handles.Add(o, handle);
            }
            Marshal.WriteInt32(on.NewUserData(sizeof(int)), handle);
            PushClass(on, o.GetType());
            on.SetMetaTable(-2);
        }

        internal object ObjectAt(Lua on, int stackPos) => objects[Marshal.ReadInt32(on.ToUserData(stackPos))];

        public void DoString(string chunk, string chunkName = "chunk")
        {
            Check(lua, lua.LoadString(chunk, chunkName));
            Check(lua, lua.PCall(0, 0, 0));
        }

        public void DoFile(string fileName)
        {
            Check(lua, lua.LoadFile(fileName));
            Check(lua, lua.PCall(0, 0, 0));
        }

        public LuaFunction GetFunction(string name)
        {
            lua.GetGlobal(name);
            if (lua.IsFunction(-1)) return new LuaFunction(this, lua.Ref(LuaRegistry.Index));
            lua.Pop(1);
            return null;
        }

        public LuaTable GetTable(string name)
        {
            lua.GetGlobal(name);
            if (lua.IsTable(-1)) return new LuaTable(this, lua.Ref(LuaRegistry.Index));
            lua.Pop(1);
            return null;
        }

        public void Dispose()
        {
            states.Remove(lua.Handle);
            lua.Dispose();
        }
    }

    /// <summary>
    /// A Lua value that C# holds through a registry reference.
    /// </summary>
    public class LuaBaseRef
    {
        internal readonly LuaState state;
        internal readonly int reference;

        internal LuaBaseRef(LuaState state, int reference)
        {
            this.state = state;
            this.reference = reference;
        }
    }

    public class LuaTable : LuaBaseRef
    {
        internal LuaTable(LuaState state, int reference) : base(state, reference) { }
    }

    public class LuaFunction : LuaBaseRef
    {
        internal LuaFunction(LuaState state, int reference) : base(state, reference) { }

        /// <summary>
        /// Calls the Lua function with the arguments, pushed as ToLua.Push pushes them.
        /// </summary>
        public void Call(params object[] args)
        {
            Lua lua = state.lua;
            lua.RawGetInteger(LuaRegistry.Index, reference);
            foreach (object arg in args) ToLua.Push(lua.Handle, arg);
            LuaState.Check(lua, lua.PCall(args.Length, 0, 0));
        }
    }

    /// <summary>
    /// What a C# delegate made from a Lua function holds.
    /// </summary>
    public class LuaDelegate
    {
        public LuaFunction func;
        public LuaTable self;
        public MethodInfo method;

        public LuaDelegate(LuaFunction func)
        {
            this.func = func;
        }

        public LuaDelegate(LuaFunction func, LuaTable self)
        {
            this.func = func;
            this.self = self;
        }
    }

    public static class LuaDLL
    {
        public static double luaL_checknumber(IntPtr L, int stackPos)
        {
            Lua lua = LuaState.Of(L);
            if (!lua.IsNumber(stackPos)) throw new LuaException($"bad argument #{stackPos} (number expected, got {lua.TypeName(stackPos)})");
            return lua.ToNumber(stackPos);
        }

        public static double lua_tonumber(IntPtr L, int stackPos) => LuaState.Of(L).ToNumber(stackPos);

        public static void lua_pushinteger(IntPtr L, long n) => LuaState.Of(L).PushInteger(n);

        public static void lua_pushstring(IntPtr L, string str) => LuaState.Of(L).PushString(str);

        public static void lua_pushboolean(IntPtr L, bool value) => LuaState.Of(L).PushBoolean(value);

        public static int lua_gettop(IntPtr L) => LuaState.Of(L).GetTop();

        /// <summary>
        /// Pushes the message and answers the result that the trampoline raises as a Lua error.
        /// </summary>
        public static int luaL_throw(IntPtr L, string message)
        {
            lua_pushstring(L, message);
            return -1;
        }

        /// <summary>
        /// With no object and a message, the message is the error: the receiver was nil.
        /// </summary>
        public static int toluaL_exception(IntPtr L, Exception e, object o = null, string msg = null)
        {
            return luaL_throw(L, o == null && msg != null ? msg : e.Message);
        }
    }

    public static class ToLua
    {
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int op_ToString(IntPtr L)
        {
            LuaDLL.lua_pushstring(L, ToObject(L, 1)?.ToString() ?? "null");
            return 1;
        }

        public static void CheckArgsCount(IntPtr L, int count)
        {
            int top = LuaDLL.lua_gettop(L);
            if (top != count) throw new LuaException($"no overload for method takes '{top}' arguments, {count} are needed");
        }

        public static string CheckString(IntPtr L, int stackPos)
        {
            Lua lua = LuaState.Of(L);
            if (!lua.IsStringOrNumber(stackPos)) throw new LuaException($"bad argument #{stackPos} (string expected, got {lua.TypeName(stackPos)})");
            return lua.ToString(stackPos, false);
        }

        public static object ToObject(IntPtr L, int stackPos)
        {
            Lua lua = LuaState.Of(L);
            switch (lua.Type(stackPos))
            {
                case LuaType.Number: return lua.ToNumber(stackPos);
                case LuaType.String: return lua.ToString(stackPos, false);
                case LuaType.Boolean: return lua.ToBoolean(stackPos);
                case LuaType.UserData: return LuaState.Get(L).ObjectAt(lua, stackPos);
                default: return null;
            }
        }

        public static object CheckObject(IntPtr L, int stackPos, Type type)
        {
            object o = ToObject(L, stackPos);
            if (!type.IsInstanceOfType(o)) throw new LuaException($"bad argument #{stackPos} ({type.Name} expected, got {LuaState.Of(L).TypeName(stackPos)})");
            return o;
        }

        public static T CheckObject<T>(IntPtr L, int stackPos) => (T)CheckObject(L, stackPos, typeof(T));

        /// <summary>
        /// Strings, booleans and numbers as Lua values, Lua references as what they refer to, nil for
        /// null, and any other object as a userdata with its class's metatable.
        /// </summary>
        public static void Push(IntPtr L, object o)
        {
            Lua lua = LuaState.Of(L);
            switch (o)
            {
                case null: lua.PushNil(); break;
                case string s: lua.PushString(s); break;
                case bool b: lua.PushBoolean(b); break;
                case int or long: lua.PushInteger(Convert.ToInt64(o)); break;
                case float or double: lua.PushNumber(Convert.ToDouble(o)); break;
                case LuaBaseRef r: lua.RawGetInteger(LuaRegistry.Index, r.reference); break;
                default: LuaState.Get(L).PushObject(lua, o); break;
            }
        }

        public static void PushSealed<T>(IntPtr L, T o) => Push(L, o);
    }

    public static class TypeChecker
    {
        public static bool CheckEnumType(Type type, IntPtr L, int pos) => ToLua.ToObject(L, pos)?.GetType() == type;

        /// <summary>
        /// nil, a Lua function, or a delegate of exactly that type.
        /// </summary>
        public static bool CheckDelegateType(Type type, IntPtr L, int pos)
        {
            LuaType luaType = LuaState.Of(L).Type(pos);
            return luaType == LuaType.Nil || luaType == LuaType.Function || ToLua.ToObject(L, pos)?.GetType() == type;
        }
    }

    public static class TypeTraits<T>
    {
        public static Func<IntPtr, int, bool> Check;
    }

    public static class StackTraits<T>
    {
        public static Action<IntPtr, T> Push;
    }
}
