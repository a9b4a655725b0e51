/// <summary>
/// Exposes GridFindWay to Lua through the ToLua binding layer. Register declares a Lua class named
/// "GridFindWay", binds each static callback below to a Lua name, and adds read-only Width and
/// Height fields. For method calls, slot 1 of the Lua stack holds the GridFindWay instance. Each
/// callback reads its other arguments by slot, converts numbers to int with a truncating cast,
/// calls the matching instance method, and pushes the results back. It returns how many values it
/// pushed, and out parameters become extra Lua return values. Exceptions thrown in C# are caught
/// and passed to toluaL_exception so they surface as Lua errors. Register must run before Lua code
/// can call GridFindWay.New or any method.
/// </summary>
public class GridFindWayWrap
{
    public static void Register(LuaInterface.LuaState L)
    {
        // BeginClass opens the class table with System.Object as the base type. Every RegFunction
        // and RegVar call up to EndClass attaches to that table, so these registrations must stay
        // between the two calls.
        L.BeginClass(typeof(GridFindWay), typeof(System.Object), "GridFindWay");
        L.RegFunction("LoadData", new LuaInterface.LuaCSFunction(LoadData));
        L.RegFunction("FindWay", new LuaInterface.LuaCSFunction(FindWay));
        L.RegFunction("GenerateInflexPoints", new LuaInterface.LuaCSFunction(GenerateInflexPoints));
        L.RegFunction("GetPathLenth", new LuaInterface.LuaCSFunction(GetPathLenth));
        L.RegFunction("GetPathPoint", new LuaInterface.LuaCSFunction(GetPathPoint));
        L.RegFunction("IsWaterWay", new LuaInterface.LuaCSFunction(IsWaterWay));
        L.RegFunction("IsBlock", new LuaInterface.LuaCSFunction(IsBlock));
        L.RegFunction("IsInSafeArea", new LuaInterface.LuaCSFunction(IsInSafeArea));
        L.RegFunction("GetTargetXY", new LuaInterface.LuaCSFunction(GetTargetXY));
        L.RegFunction("GetLineEndXY", new LuaInterface.LuaCSFunction(GetLineEndXY));
        L.RegFunction("GetLineEndXY2", new LuaInterface.LuaCSFunction(GetLineEndXY2));
        L.RegFunction("IsWayLine", new LuaInterface.LuaCSFunction(IsWayLine));
        L.RegFunction("SetBlock", new LuaInterface.LuaCSFunction(SetBlock));
        L.RegFunction("RevertBlock", new LuaInterface.LuaCSFunction(RevertBlock));
        L.RegFunction("IsBlockFindWay", new LuaInterface.LuaCSFunction(IsBlockFindWay));
        L.RegFunction("IsFishing", new LuaInterface.LuaCSFunction(IsFishing));
        // Lua creates instances with GridFindWay.New and two numbers; the wrapper below checks the
        // count and forwards them to the constructor.
        L.RegFunction("New", _CreateGridFindWay);
        // The generic ToLua helper lets Lua's tostring work on these objects.
        L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
        // Passing null as the setter registers no setter, so Lua can read Width but not assign it;
        // Height below is registered the same way.
        L.RegVar("Width", get_Width, null);
        L.RegVar("Height", get_Height, null);
        L.EndClass();
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int _CreateGridFindWay(System.IntPtr L)
    {
        try
        {            
            // lua_gettop gives the number of arguments passed. New is called with dot syntax, so
            // there is no self on the stack, unlike the method wrappers below.
            int count = LuaInterface.LuaDLL.lua_gettop(L);

            // Only exactly two arguments are accepted; any other count falls through to the
            // luaL_throw error after this block.
            if (count == 2)
            {
                // luaL_checknumber raises a Lua error for a non-number. The int cast truncates
                // toward zero, so 3.9 becomes 3 and -3.9 becomes -3; the same applies to every
                // numeric argument in this class.
                int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
                int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
                GridFindWay obj = new GridFindWay(arg0,arg1);
                // The new object is pushed as the single return value.
                LuaInterface.ToLua.PushSealed(L, obj);
                return 1;
            }
            return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: GridFindWay.New");
        }
        catch(System.Exception e)
        {
            // Converts the C# exception into a Lua error. Its return value is passed back only to
            // satisfy the callback signature.
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
    
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int LoadData(System.IntPtr L)
    {
        try
        {
            // Exactly four stack slots are required: self plus three arguments, so Lua must use
            // colon syntax such as obj:LoadData(a, b, s).
            LuaInterface.ToLua.CheckArgsCount(L, 4);
            // CheckObject verifies that slot 1 holds a GridFindWay and raises an error otherwise.
            GridFindWay obj = (GridFindWay)LuaInterface.ToLua.CheckObject(L, 1, typeof(GridFindWay));
            int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
            int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
            // Slot 4 must be a Lua string; it is passed as the third argument to LoadData.
            string arg2 = LuaInterface.ToLua.CheckString(L, 4);
            obj.LoadData(arg0,arg1,arg2);
            // Nothing is pushed, so the Lua call returns no values.
            return 0;
        }
        catch(System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
    
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int FindWay(System.IntPtr L)
    {
        try
        {
            // Five slots: self and four integers, passed to FindWay in stack order.
            LuaInterface.ToLua.CheckArgsCount(L, 5);
            GridFindWay obj = (GridFindWay)LuaInterface.ToLua.CheckObject(L, 1, typeof(GridFindWay));
            int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
            int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
            int arg2 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
            int arg3 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 5);
            bool o = obj.FindWay(arg0,arg1,arg2,arg3);
            // The boolean result of FindWay is the only return value.
            LuaInterface.LuaDLL.lua_pushboolean(L, o);
            return 1;
        }
        catch(System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
    
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int GenerateInflexPoints(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            GridFindWay obj = (GridFindWay)LuaInterface.ToLua.CheckObject(L, 1, typeof(GridFindWay));
            int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
            // GenerateInflexPoints is called for its effect alone, and nothing is returned to Lua.
            obj.GenerateInflexPoints(arg0);
            return 0;
        }
        catch(System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
    
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int GetPathLenth(System.IntPtr L)
    {
        try
        {
            // Only self is expected, so Lua calls obj:GetPathLenth() with no arguments.
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            GridFindWay obj = (GridFindWay)LuaInterface.ToLua.CheckObject(L, 1, typeof(GridFindWay));
            int o = obj.GetPathLenth();
            LuaInterface.LuaDLL.lua_pushinteger(L, o);
            return 1;
        }
        catch(System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
    
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int GetPathPoint(System.IntPtr L)
    {
        try
        {
            // Four values must be on the stack although only slots 1 and 2 are read. Slots 3 and 4
            // stand for the two out parameters, and their contents are ignored.
            LuaInterface.ToLua.CheckArgsCount(L, 4);
            GridFindWay obj = (GridFindWay)LuaInterface.ToLua.CheckObject(L, 1, typeof(GridFindWay));
            int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
            int arg1;
            int arg2;
            // Both out values are pushed in declaration order, so Lua receives them as two return
            // values.
            obj.GetPathPoint(arg0,out arg1,out arg2);
            LuaInterface.LuaDLL.lua_pushinteger(L, arg1);
            LuaInterface.LuaDLL.lua_pushinteger(L, arg2);
            return 2;
        }
        catch(System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
    
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int IsWaterWay(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 3);
            GridFindWay obj = (GridFindWay)LuaInterface.ToLua.CheckObject(L, 1, typeof(GridFindWay));
            int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
            int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
            bool o = obj.IsWaterWay(arg0,arg1);
            LuaInterface.LuaDLL.lua_pushboolean(L, o);
            return 1;
        }
        catch(System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
    
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int IsBlock(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 3);
            GridFindWay obj = (GridFindWay)LuaInterface.ToLua.CheckObject(L, 1, typeof(GridFindWay));
            int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
            int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
            bool o = obj.IsBlock(arg0,arg1);
            LuaInterface.LuaDLL.lua_pushboolean(L, o);
            return 1;
        }
        catch(System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
    
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int IsInSafeArea(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 3);
            GridFindWay obj = (GridFindWay)LuaInterface.ToLua.CheckObject(L, 1, typeof(GridFindWay));
            int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
            int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
            bool o = obj.IsInSafeArea(arg0,arg1);
            LuaInterface.LuaDLL.lua_pushboolean(L, o);
            return 1;
        }
        catch(System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
    
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int GetTargetXY(System.IntPtr L)
    {
        try
        {
            // Nine slots are required. They hold self, five inputs in slots 2 to 6, and three
            // unread slots that match the three out parameters.
            LuaInterface.ToLua.CheckArgsCount(L, 9);
            GridFindWay obj = (GridFindWay)LuaInterface.ToLua.CheckObject(L, 1, typeof(GridFindWay));
            int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
            int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
            int arg2 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
            int arg3 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 5);
            int arg4 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 6);
            int arg5;
            int arg6;
            int arg7;
            // The three out values are pushed in order and become three Lua return values.
            obj.GetTargetXY(arg0,arg1,arg2,arg3,arg4,out arg5,out arg6,out arg7);
            LuaInterface.LuaDLL.lua_pushinteger(L, arg5);
            LuaInterface.LuaDLL.lua_pushinteger(L, arg6);
            LuaInterface.LuaDLL.lua_pushinteger(L, arg7);
            return 3;
        }
        catch(System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
    
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int GetLineEndXY(System.IntPtr L)
    {
        try
        {
            // Eight slots are required: self, five inputs, and two unread slots for the out
            // parameters.
            LuaInterface.ToLua.CheckArgsCount(L, 8);
            GridFindWay obj = (GridFindWay)LuaInterface.ToLua.CheckObject(L, 1, typeof(GridFindWay));
            int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
            int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
            int arg2 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
            int arg3 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 5);
            int arg4 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 6);
            int arg5;
            int arg6;
            // The two out values are returned to Lua in declaration order.
            obj.GetLineEndXY(arg0,arg1,arg2,arg3,arg4,out arg5,out arg6);
            LuaInterface.LuaDLL.lua_pushinteger(L, arg5);
            LuaInterface.LuaDLL.lua_pushinteger(L, arg6);
            return 2;
        }
        catch(System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
    
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int GetLineEndXY2(System.IntPtr L)
    {
        try
        {
            // Seven slots are required: self, four inputs in slots 2 to 5, and two unread slots
            // for the out parameters.
            LuaInterface.ToLua.CheckArgsCount(L, 7);
            GridFindWay obj = (GridFindWay)LuaInterface.ToLua.CheckObject(L, 1, typeof(GridFindWay));
            int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
            int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
            int arg2 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
            int arg3 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 5);
            int arg4;
            int arg5;
            obj.GetLineEndXY2(arg0,arg1,arg2,arg3,out arg4,out arg5);
            LuaInterface.LuaDLL.lua_pushinteger(L, arg4);
            LuaInterface.LuaDLL.lua_pushinteger(L, arg5);
            return 2;
        }
        catch(System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
    
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int IsWayLine(System.IntPtr L)
    {
        try
        {
            // Five slots: self and four integers, with a single boolean pushed back.
            LuaInterface.ToLua.CheckArgsCount(L, 5);
            GridFindWay obj = (GridFindWay)LuaInterface.ToLua.CheckObject(L, 1, typeof(GridFindWay));
            int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
            int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
            int arg2 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
            int arg3 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 5);
            bool o = obj.IsWayLine(arg0,arg1,arg2,arg3);
            LuaInterface.LuaDLL.lua_pushboolean(L, o);
            return 1;
        }
        catch(System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
    
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int SetBlock(System.IntPtr L)
    {
        try
        {
            // Three slots: self and two integers. SetBlock returns nothing to Lua.
            LuaInterface.ToLua.CheckArgsCount(L, 3);
            GridFindWay obj = (GridFindWay)LuaInterface.ToLua.CheckObject(L, 1, typeof(GridFindWay));
            int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
            int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
            obj.SetBlock(arg0,arg1);
            return 0;
        }
        catch(System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
    
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int RevertBlock(System.IntPtr L)
    {
        try
        {
            // Same shape as SetBlock: self and two integers, with no return values.
            LuaInterface.ToLua.CheckArgsCount(L, 3);
            GridFindWay obj = (GridFindWay)LuaInterface.ToLua.CheckObject(L, 1, typeof(GridFindWay));
            int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
            int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
            obj.RevertBlock(arg0,arg1);
            return 0;
        }
        catch(System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
    
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int IsBlockFindWay(System.IntPtr L)
    {
        try
        {
            // Three slots: self and two integers, with the boolean from IsBlockFindWay as the only
            // return value.
            LuaInterface.ToLua.CheckArgsCount(L, 3);
            GridFindWay obj = (GridFindWay)LuaInterface.ToLua.CheckObject(L, 1, typeof(GridFindWay));
            int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
            int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
            bool o = obj.IsBlockFindWay(arg0,arg1);
            LuaInterface.LuaDLL.lua_pushboolean(L, o);
            return 1;
        }
        catch(System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
    
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int IsFishing(System.IntPtr L)
    {
        try
        {
            // Same three-slot shape as IsBlockFindWay, returning one boolean.
            LuaInterface.ToLua.CheckArgsCount(L, 3);
            GridFindWay obj = (GridFindWay)LuaInterface.ToLua.CheckObject(L, 1, typeof(GridFindWay));
            int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
            int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
            bool o = obj.IsFishing(arg0,arg1);
            LuaInterface.LuaDLL.lua_pushboolean(L, o);
            return 1;
        }
        catch(System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
    
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int get_Width(System.IntPtr L)
    {
        // o is declared outside the try so the catch block can hand it to toluaL_exception along
        // with the nil-index message.
        object o = null;
        try
        {
            // ToObject does not check the type. A nil in slot 1 gives null, so reading Width
            // throws NullReferenceException, and a value of another type fails at the cast; both
            // are caught below.
            o = LuaInterface.ToLua.ToObject(L, 1);
            GridFindWay obj = (GridFindWay)o;
            int ret = obj.Width;
            LuaInterface.LuaDLL.lua_pushinteger(L, ret);
            return 1;
        }
        catch (System.Exception e)
        {
            // The helper receives the object and the message, so it can report indexing a nil
            // value.
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index Width on a nil value");
        }
    }
    
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int get_Height(System.IntPtr L)
    {
        object o = null;
        try
        {
            // Follows the same steps as get_Width, reading Height instead.
            o = LuaInterface.ToLua.ToObject(L, 1);
            GridFindWay obj = (GridFindWay)o;
            int ret = obj.Height;
            LuaInterface.LuaDLL.lua_pushinteger(L, ret);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index Height on a nil value");
        }
    }
}
