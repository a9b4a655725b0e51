/*
 * Maps delegate types to factories that turn a Lua function, with an optional Lua table as self,
 * into a delegate of that type. Register, which Init calls, runs Add once per supported type on a
 * single shared factory instance. Add stores a factory in the static table and sets that type's
 * check and push hooks. CreateDelegate then looks up the requested type and calls its factory, so
 * Register must have run first or every lookup fails. The nested wrapper classes each hold a Lua
 * function and a self table and forward calls to it, with or without self as the first argument.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

public partial class DelegateFactory {
    /// <summary>
    /// Public and empty. Register needs an instance because the factory, check and push members it
    /// hands to Add are reached through the static factory field below.
    /// </summary>
    public DelegateFactory() {
    }
    /// <summary>
    /// Only forwards to Register. Until one of them runs, the table is empty and CreateDelegate
    /// throws for every type.
    /// </summary>
    public static void Init() {
        Register();
    }

    /// <summary>
    /// Signature of each table entry. CreateDelegate supplies flag as self != null, so flag is true
    /// exactly when a self table was given.
    /// </summary>
    public delegate Delegate DelegateCreate(LuaFunction func, LuaTable self, bool flag);

    /// <summary>
    /// The delegate table: each delegate type that scripts may hand on, with its factory method.
    /// </summary>
    public static Dictionary<Type, DelegateCreate> dict = new Dictionary<Type, DelegateCreate>();
    /// <summary>
    /// Static field initializers run in textual order, so dict already exists when this instance is
    /// built. Register reads this object's members as method groups, and each one is bound to this
    /// one instance.
    /// </summary>
    static DelegateFactory factory = new DelegateFactory();

    /// <summary>
    /// Fills the delegate table and sets each type's check and push hooks. Running it again gives
    /// the same table.
    /// </summary>
    public static void Register() {
        // Each line registers one delegate type. T is inferred from the factory's return type, and
        // the push hook must take that same type or the call does not compile. A new delegate type
        // needs its own line here with its factory, check and push members.
        Add(factory.UnityEngine_Events_UnityAction_string, factory.Check_UnityEngine_Events_UnityAction_string, factory.Push_UnityEngine_Events_UnityAction_string);
        Add(factory.UnityEngine_Events_UnityAction_float, factory.Check_UnityEngine_Events_UnityAction_float, factory.Push_UnityEngine_Events_UnityAction_float);
        Add(factory.UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene_UnityEngine_SceneManagement_LoadSceneMode, factory.Check_UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene_UnityEngine_SceneManagement_LoadSceneMode, factory.Push_UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene_UnityEngine_SceneManagement_LoadSceneMode);
        Add(factory.UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene, factory.Check_UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene, factory.Push_UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene);
        Add(factory.UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene_UnityEngine_SceneManagement_Scene, factory.Check_UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene_UnityEngine_SceneManagement_Scene, factory.Push_UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene_UnityEngine_SceneManagement_Scene);
        Add(factory.System_Action_UnityEngine_GameObject, factory.Check_System_Action_UnityEngine_GameObject, factory.Push_System_Action_UnityEngine_GameObject);
        Add(factory.ClickManager_ClickGroundDelegate, factory.Check_ClickManager_ClickGroundDelegate, factory.Push_ClickManager_ClickGroundDelegate);
        Add(factory.System_Action_float_float, factory.Check_System_Action_float_float, factory.Push_System_Action_float_float);
        Add(factory.System_Action_bool_int, factory.Check_System_Action_bool_int, factory.Push_System_Action_bool_int);
        // The order of these lines only matters for duplicates: a type listed twice keeps its last
        // entry, because Add assigns through the indexer.
        Add(factory.Nirvana_SignalDelegate, factory.Check_Nirvana_SignalDelegate, factory.Push_Nirvana_SignalDelegate);
        Add(factory.System_Action_string_Nirvana_AssetBundleFileInfo, factory.Check_System_Action_string_Nirvana_AssetBundleFileInfo, factory.Push_System_Action_string_Nirvana_AssetBundleFileInfo);
        Add(factory.Nirvana_AssetManager_UpdateDelegate, factory.Check_Nirvana_AssetManager_UpdateDelegate, factory.Push_Nirvana_AssetManager_UpdateDelegate);
        Add(factory.System_Action_UnityEngine_Object, factory.Check_System_Action_UnityEngine_Object, factory.Push_System_Action_UnityEngine_Object);
        Add(factory.Nirvana_EventTriggerListener_PointerEventDelegate, factory.Check_Nirvana_EventTriggerListener_PointerEventDelegate, factory.Push_Nirvana_EventTriggerListener_PointerEventDelegate);
        Add(factory.Nirvana_EventTriggerListener_BaseEventDelegate, factory.Check_Nirvana_EventTriggerListener_BaseEventDelegate, factory.Push_Nirvana_EventTriggerListener_BaseEventDelegate);
        Add(factory.Nirvana_EventTriggerListener_AxisEventDelegate, factory.Check_Nirvana_EventTriggerListener_AxisEventDelegate, factory.Push_Nirvana_EventTriggerListener_AxisEventDelegate);
        Add(factory.System_Action_UnityEngine_ScriptableObject, factory.Check_System_Action_UnityEngine_ScriptableObject, factory.Push_System_Action_UnityEngine_ScriptableObject);
    }

    /// <summary>
    /// Registers one delegate type T in three places: the shared table that CreateDelegate reads,
    /// and T's own check and push hooks. The Delegate constraint keeps non-delegate types out of
    /// the table.
    /// </summary>
    static void Add<T>(Func<LuaFunction, LuaTable, bool, T> create, Func<IntPtr, int, bool> check, Action<IntPtr, T> push) where T : Delegate {
        // The lambda adapts the typed Func to DelegateCreate, and its T result is returned as a
        // plain Delegate. Indexer assignment replaces an earlier entry for the same type instead
        // of throwing on a duplicate key.
        dict[typeof(T)] = (func, self, flag) => create(func, self, flag);
        // TypeTraits<T> and StackTraits<T> are generic, so each closed type T has its own Check
        // and Push. These two lines set the hooks for T alone and leave other registered types
        // untouched.
        TypeTraits<T>.Check = check;
        StackTraits<T>.Push = push;
    }

    /// <summary>
    /// A delegate of type t that calls func, with self first when self is given.
    /// </summary>
    public static Delegate CreateDelegate(Type t, LuaFunction func, LuaTable self = null) {
        DelegateCreate create;
        // Only an exact type match is found, so a compatible delegate type that was never
        // registered still fails. A null t makes TryGetValue throw ArgumentNullException before
        // this message is built.
        if (!dict.TryGetValue(t, out create)) {
            throw new LuaException(string.Format("Delegate {0} is not in the delegate table", t.FullName));
        }
        // Example: CreateDelegate(t, f) hands the factory (f, null, false), while
        // CreateDelegate(t, f, tbl) hands it (f, tbl, true).
        return create(func, self, self != null);
    }

    /// <summary>
    /// Wrapper for a string callback. Both constructors pass straight to LuaDelegate, and the
    /// second also gives it self. Call forwards the argument unchanged. CallWithSelf puts the
    /// stored self ahead of it, so a Lua function written as a method receives the table as its
    /// first parameter.
    /// </summary>
    class UnityEngine_Events_UnityAction_string_Event : LuaDelegate {
        public UnityEngine_Events_UnityAction_string_Event(LuaFunction func) : base(func) { }
        public UnityEngine_Events_UnityAction_string_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public void Call(string param0) {
            func.Call(param0);
        }

        /// <summary>
        /// Example: with self table tbl, CallWithSelf("a") runs func.Call(tbl, "a"), so the Lua
        /// side sees two arguments, while Call("a") sends only one.
        /// </summary>
        public void CallWithSelf(string param0) {
            func.Call(self, param0);
        }
    }

    /// <summary>
    /// Same pattern for a single float, which is forwarded as given.
    /// </summary>
    class UnityEngine_Events_UnityAction_float_Event : LuaDelegate {
        public UnityEngine_Events_UnityAction_float_Event(LuaFunction func) : base(func) { }
        public UnityEngine_Events_UnityAction_float_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public void Call(float param0) {
            func.Call(param0);
        }

        public void CallWithSelf(float param0) {
            func.Call(self, param0);
        }
    }

    /// <summary>
    /// Scene then LoadSceneMode are forwarded in that order. With self, the Lua function receives
    /// three arguments.
    /// </summary>
    class UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene_UnityEngine_SceneManagement_LoadSceneMode_Event : LuaDelegate {
        public UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene_UnityEngine_SceneManagement_LoadSceneMode_Event(LuaFunction func) : base(func) { }
        public UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene_UnityEngine_SceneManagement_LoadSceneMode_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public void Call(UnityEngine.SceneManagement.Scene param0, UnityEngine.SceneManagement.LoadSceneMode param1) {
            func.Call(param0, param1);
        }

        public void CallWithSelf(UnityEngine.SceneManagement.Scene param0, UnityEngine.SceneManagement.LoadSceneMode param1) {
            func.Call(self, param0, param1);
        }
    }

    /// <summary>
    /// Forwards one Scene value, with or without self ahead of it.
    /// </summary>
    class UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene_Event : LuaDelegate {
        public UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene_Event(LuaFunction func) : base(func) { }
        public UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public void Call(UnityEngine.SceneManagement.Scene param0) {
            func.Call(param0);
        }

        public void CallWithSelf(UnityEngine.SceneManagement.Scene param0) {
            func.Call(self, param0);
        }
    }

    /// <summary>
    /// Both arguments are Scene values passed in their given order, so the Lua function can only
    /// tell them apart by position.
    /// </summary>
    class UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene_UnityEngine_SceneManagement_Scene_Event : LuaDelegate {
        public UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene_UnityEngine_SceneManagement_Scene_Event(LuaFunction func) : base(func) { }
        public UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene_UnityEngine_SceneManagement_Scene_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public void Call(UnityEngine.SceneManagement.Scene param0, UnityEngine.SceneManagement.Scene param1) {
            func.Call(param0, param1);
        }

        public void CallWithSelf(UnityEngine.SceneManagement.Scene param0, UnityEngine.SceneManagement.Scene param1) {
            func.Call(self, param0, param1);
        }
    }

    /// <summary>
    /// Forwards one GameObject; CallWithSelf adds the stored self first.
    /// </summary>
    class System_Action_UnityEngine_GameObject_Event : LuaDelegate {
        public System_Action_UnityEngine_GameObject_Event(LuaFunction func) : base(func) { }
        public System_Action_UnityEngine_GameObject_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public void Call(UnityEngine.GameObject param0) {
            func.Call(param0);
        }

        public void CallWithSelf(UnityEngine.GameObject param0) {
            func.Call(self, param0);
        }
    }

    /// <summary>
    /// Forwards one Vector3 to the Lua function, with self first in the CallWithSelf form.
    /// </summary>
    class ClickManager_ClickGroundDelegate_Event : LuaDelegate {
        public ClickManager_ClickGroundDelegate_Event(LuaFunction func) : base(func) { }
        public ClickManager_ClickGroundDelegate_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public void Call(UnityEngine.Vector3 param0) {
            func.Call(param0);
        }

        public void CallWithSelf(UnityEngine.Vector3 param0) {
            func.Call(self, param0);
        }
    }

    /// <summary>
    /// Two floats go through in their given order: two Lua arguments from Call, three from
    /// CallWithSelf.
    /// </summary>
    class System_Action_float_float_Event : LuaDelegate {
        public System_Action_float_float_Event(LuaFunction func) : base(func) { }
        public System_Action_float_float_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public void Call(float param0, float param1) {
            func.Call(param0, param1);
        }

        public void CallWithSelf(float param0, float param1) {
            func.Call(self, param0, param1);
        }
    }

    /// <summary>
    /// A bool then an int, in that order, so the Lua function's first parameter (after self, if
    /// used) is the bool.
    /// </summary>
    class System_Action_bool_int_Event : LuaDelegate {
        public System_Action_bool_int_Event(LuaFunction func) : base(func) { }
        public System_Action_bool_int_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public void Call(bool param0, int param1) {
            func.Call(param0, param1);
        }

        public void CallWithSelf(bool param0, int param1) {
            func.Call(self, param0, param1);
        }
    }

    /// <summary>
    /// The parameter is typed object, so any value reaches the Lua function without a more specific
    /// type.
    /// </summary>
    class Nirvana_SignalDelegate_Event : LuaDelegate {
        public Nirvana_SignalDelegate_Event(LuaFunction func) : base(func) { }
        public Nirvana_SignalDelegate_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public void Call(object param0) {
            func.Call(param0);
        }

        public void CallWithSelf(object param0) {
            func.Call(self, param0);
        }
    }

    /// <summary>
    /// A string followed by an AssetBundleFileInfo, kept in that order for the Lua function.
    /// </summary>
    class System_Action_string_Nirvana_AssetBundleFileInfo_Event : LuaDelegate {
        public System_Action_string_Nirvana_AssetBundleFileInfo_Event(LuaFunction func) : base(func) { }
        public System_Action_string_Nirvana_AssetBundleFileInfo_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public void Call(string param0, Nirvana.AssetBundleFileInfo param1) {
            func.Call(param0, param1);
        }

        public void CallWithSelf(string param0, Nirvana.AssetBundleFileInfo param1) {
            func.Call(self, param0, param1);
        }
    }

    /// <summary>
    /// Four values: two ints then two longs, forwarded in order. With self, the Lua function
    /// receives five arguments.
    /// </summary>
    class Nirvana_AssetManager_UpdateDelegate_Event : LuaDelegate {
        public Nirvana_AssetManager_UpdateDelegate_Event(LuaFunction func) : base(func) { }
        public Nirvana_AssetManager_UpdateDelegate_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public void Call(int param0, int param1, long param2, long param3) {
            func.Call(param0, param1, param2, param3);
        }

        public void CallWithSelf(int param0, int param1, long param2, long param3) {
            func.Call(self, param0, param1, param2, param3);
        }
    }

    /// <summary>
    /// Forwards one UnityEngine.Object, with or without self ahead of it.
    /// </summary>
    class System_Action_UnityEngine_Object_Event : LuaDelegate {
        public System_Action_UnityEngine_Object_Event(LuaFunction func) : base(func) { }
        public System_Action_UnityEngine_Object_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public void Call(UnityEngine.Object param0) {
            func.Call(param0);
        }

        public void CallWithSelf(UnityEngine.Object param0) {
            func.Call(self, param0);
        }
    }

    /// <summary>
    /// Forwards pointer event data. The next two wrappers follow the same shape for base and axis
    /// event data.
    /// </summary>
    class Nirvana_EventTriggerListener_PointerEventDelegate_Event : LuaDelegate {
        public Nirvana_EventTriggerListener_PointerEventDelegate_Event(LuaFunction func) : base(func) { }
        public Nirvana_EventTriggerListener_PointerEventDelegate_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public void Call(UnityEngine.EventSystems.PointerEventData param0) {
            func.Call(param0);
        }

        public void CallWithSelf(UnityEngine.EventSystems.PointerEventData param0) {
            func.Call(self, param0);
        }
    }

    /// <summary>
    /// Differs from the pointer wrapper only in its parameter type, BaseEventData.
    /// </summary>
    class Nirvana_EventTriggerListener_BaseEventDelegate_Event : LuaDelegate {
        public Nirvana_EventTriggerListener_BaseEventDelegate_Event(LuaFunction func) : base(func) { }
        public Nirvana_EventTriggerListener_BaseEventDelegate_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public void Call(UnityEngine.EventSystems.BaseEventData param0) {
            func.Call(param0);
        }

        public void CallWithSelf(UnityEngine.EventSystems.BaseEventData param0) {
            func.Call(self, param0);
        }
    }

    /// <summary>
    /// Differs from the pointer wrapper only in its parameter type, AxisEventData.
    /// </summary>
    class Nirvana_EventTriggerListener_AxisEventDelegate_Event : LuaDelegate {
        public Nirvana_EventTriggerListener_AxisEventDelegate_Event(LuaFunction func) : base(func) { }
        public Nirvana_EventTriggerListener_AxisEventDelegate_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public void Call(UnityEngine.EventSystems.AxisEventData param0) {
            func.Call(param0);
        }

        public void CallWithSelf(UnityEngine.EventSystems.AxisEventData param0) {
            func.Call(self, param0);
        }
    }

    /// <summary>
    /// Forwards one ScriptableObject; CallWithSelf adds the stored self first.
    /// </summary>
    class System_Action_UnityEngine_ScriptableObject_Event : LuaDelegate {
        public System_Action_UnityEngine_ScriptableObject_Event(LuaFunction func) : base(func) { }
        public System_Action_UnityEngine_ScriptableObject_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public void Call(UnityEngine.ScriptableObject param0) {
            func.Call(param0);
        }

        public void CallWithSelf(UnityEngine.ScriptableObject param0) {
            func.Call(self, param0);
        }
    }
}
