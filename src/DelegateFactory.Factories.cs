/*
 * Turns Lua functions into typed .NET delegates for a fixed set of delegate signatures, and adds
 * matching type-check and push helpers for the Lua stack. Every signature gets a public factory
 * that takes a LuaFunction, a LuaTable and a flag. A null function yields an empty delegate.
 * Otherwise the function, plus the table when the flag is set, goes into a wrapper object whose
 * type name ends in _Event, and that wrapper's Call or CallWithSelf method becomes the delegate
 * target. The Check_ helpers ask TypeChecker whether a stack slot fits the delegate type, and the
 * Push_ helpers forward a delegate to ToLua.Push.
 */
using System;
using UnityEngine;
using LuaInterface;

public partial class DelegateFactory
{
    /// <summary>
    /// Builds a UnityAction&lt;string&gt; backed by func. The result is never null: a null func
    /// gives a no-op lambda, and both other branches return a freshly constructed delegate. The
    /// flag picks the binding: false binds the wrapper's Call, so self is never handed over, and
    /// true binds CallWithSelf with self stored in the wrapper. For example, func = f, self = t,
    /// flag = false builds a wrapper from f alone and drops t.
    /// </summary>
    public UnityEngine.Events.UnityAction<string> UnityEngine_Events_UnityAction_string(LuaFunction func, LuaTable self, bool flag)
    {
        // When func is null, neither self nor flag is read. Callers always get an invocable
        // delegate, so they can subscribe or invoke it without a null check.
        if (func == null)
        {
            // The lambda takes one parameter to match UnityAction<string> and ignores it, so
            // invoking it with any string, null included, does nothing.
            UnityEngine.Events.UnityAction<string> ev = (param0) =>
            {
            };
            return ev;
        }
        else
        {
            // Only this flag decides which wrapper constructor and which target method are used. A
            // table passed as self has no effect unless flag is true.
            if (!flag)
            {
                // The wrapper is built first because the delegate below binds to this instance's
                // Call method and cannot exist without it.
                UnityEngine_Events_UnityAction_string_Event target = new UnityEngine_Events_UnityAction_string_Event(func);
                // Creating the delegate from target.Call ties its lifetime to the wrapper: as long
                // as the delegate is held, the wrapper and the LuaFunction it holds stay
                // reachable.
                UnityEngine.Events.UnityAction<string> d = new UnityEngine.Events.UnityAction<string>(target.Call);
                // d.Method is the reflection info of the bound method, here Call. It can only be
                // read after d exists, which is why this assignment follows the delegate
                // construction.
                target.method = d.Method;
                return d;
            }
            else
            {
                // This branch passes self as a second constructor argument, and that is the only
                // place self enters the wrapper.
                UnityEngine_Events_UnityAction_string_Event target = new UnityEngine_Events_UnityAction_string_Event(func, self);
                // Binding CallWithSelf rather than Call is what sets this delegate apart from the
                // one built when flag is false.
                UnityEngine.Events.UnityAction<string> d = new UnityEngine.Events.UnityAction<string>(target.CallWithSelf);
                // Records CallWithSelf's reflection info, so the wrapper's method field matches
                // the method that was actually bound.
                target.method = d.Method;
                return d;
            }
        }
    }

    /// <summary>
    /// Asks TypeChecker whether the value at stack index pos on Lua state L can be taken as a
    /// UnityAction&lt;string&gt;. The answer comes straight from TypeChecker, and nothing is read
    /// or popped here.
    /// </summary>
    private bool Check_UnityEngine_Events_UnityAction_string(IntPtr L, int pos)
    {
        return TypeChecker.CheckDelegateType(typeof(UnityEngine.Events.UnityAction<string>), L, pos);
    }

    /// <summary>
    /// Forwards o to ToLua.Push unchanged, with no type test or null handling in this method. How a
    /// null or empty delegate is represented on the stack depends on ToLua.
    /// </summary>
    private void Push_UnityEngine_Events_UnityAction_string(IntPtr L, UnityEngine.Events.UnityAction<string> o)
    {
        ToLua.Push(L, o);
    }

    /// <summary>
    /// Same pattern as the string factory, for UnityAction&lt;float&gt;: a null func gives an empty
    /// delegate, a false flag binds Call, and a true flag binds CallWithSelf with self kept in the
    /// wrapper.
    /// </summary>
    public UnityEngine.Events.UnityAction<float> UnityEngine_Events_UnityAction_float(LuaFunction func, LuaTable self, bool flag)
    {
        if (func == null)
        {
            // The single float argument is discarded, so this fallback does nothing for any value.
            UnityEngine.Events.UnityAction<float> ev = (param0) =>
            {
            };
            return ev;
        }
        else
        {
            if (!flag)
            {
                UnityEngine_Events_UnityAction_float_Event target = new UnityEngine_Events_UnityAction_float_Event(func);
                UnityEngine.Events.UnityAction<float> d = new UnityEngine.Events.UnityAction<float>(target.Call);
                target.method = d.Method;
                return d;
            }
            else
            {
                // The float wrapper receives self only on this path. With flag false, a table
                // passed as self is ignored.
                UnityEngine_Events_UnityAction_float_Event target = new UnityEngine_Events_UnityAction_float_Event(func, self);
                UnityEngine.Events.UnityAction<float> d = new UnityEngine.Events.UnityAction<float>(target.CallWithSelf);
                target.method = d.Method;
                return d;
            }
        }
    }

    /// <summary>
    /// The type check is against the closed generic UnityAction&lt;float&gt;, so a delegate of
    /// another argument type does not match through this helper.
    /// </summary>
    private bool Check_UnityEngine_Events_UnityAction_float(IntPtr L, int pos)
    {
        return TypeChecker.CheckDelegateType(typeof(UnityEngine.Events.UnityAction<float>), L, pos);
    }

    /// <summary>
    /// Hands a UnityAction&lt;float&gt; to ToLua.Push without inspecting it.
    /// </summary>
    private void Push_UnityEngine_Events_UnityAction_float(IntPtr L, UnityEngine.Events.UnityAction<float> o)
    {
        ToLua.Push(L, o);
    }

    /// <summary>
    /// Factory for a two-argument UnityAction carrying a Scene and a LoadSceneMode. The branch
    /// structure matches the single-argument factories. Only the delegate type, the wrapper type
    /// and the lambda's arity differ.
    /// </summary>
    public UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene, UnityEngine.SceneManagement.LoadSceneMode> UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene_UnityEngine_SceneManagement_LoadSceneMode(LuaFunction func, LuaTable self, bool flag)
    {
        if (func == null)
        {
            // Two parameters are declared to match the two-argument signature, and both are
            // ignored.
            UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene, UnityEngine.SceneManagement.LoadSceneMode> ev = (param0, param1) =>
            {
            };
            return ev;
        }
        else
        {
            if (!flag)
            {
                // The wrapper type is specific to the Scene plus LoadSceneMode signature, so its
                // Call method has a shape that fits this delegate constructor.
                UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene_UnityEngine_SceneManagement_LoadSceneMode_Event target = new UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene_UnityEngine_SceneManagement_LoadSceneMode_Event(func);
                UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene, UnityEngine.SceneManagement.LoadSceneMode> d = new UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene, UnityEngine.SceneManagement.LoadSceneMode>(target.Call);
                target.method = d.Method;
                return d;
            }
            else
            {
                // With flag set, self travels into the wrapper together with func, and
                // CallWithSelf is bound just below.
                UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene_UnityEngine_SceneManagement_LoadSceneMode_Event target = new UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene_UnityEngine_SceneManagement_LoadSceneMode_Event(func, self);
                UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene, UnityEngine.SceneManagement.LoadSceneMode> d = new UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene, UnityEngine.SceneManagement.LoadSceneMode>(target.CallWithSelf);
                // Set after construction for the same reason as in the other factories: d.Method
                // is only available once the delegate exists.
                target.method = d.Method;
                return d;
            }
        }
    }

    /// <summary>
    /// Checks the stack slot against UnityAction&lt;Scene, LoadSceneMode&gt;. The argument order is
    /// part of the type, so a UnityAction&lt;LoadSceneMode, Scene&gt; would be a different type.
    /// </summary>
    private bool Check_UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene_UnityEngine_SceneManagement_LoadSceneMode(IntPtr L, int pos)
    {
        return TypeChecker.CheckDelegateType(typeof(UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene, UnityEngine.SceneManagement.LoadSceneMode>), L, pos);
    }

    /// <summary>
    /// Pushes the two-argument scene delegate through ToLua.Push as is.
    /// </summary>
    private void Push_UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene_UnityEngine_SceneManagement_LoadSceneMode(IntPtr L, UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene, UnityEngine.SceneManagement.LoadSceneMode> o)
    {
        ToLua.Push(L, o);
    }

    /// <summary>
    /// Single-argument variant taking only a Scene. It follows the same null, flag false and flag
    /// true paths as the factories above.
    /// </summary>
    public UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene> UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene(LuaFunction func, LuaTable self, bool flag)
    {
        if (func == null)
        {
            // One ignored Scene parameter. This no-op is returned whenever func is null, whatever
            // self and flag are.
            UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene> ev = (param0) =>
            {
            };
            return ev;
        }
        else
        {
            if (!flag)
            {
                UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene_Event target = new UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene_Event(func);
                UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene> d = new UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene>(target.Call);
                target.method = d.Method;
                return d;
            }
            else
            {
                // Only this branch stores self in the Scene wrapper.
                UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene_Event target = new UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene_Event(func, self);
                UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene> d = new UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene>(target.CallWithSelf);
                target.method = d.Method;
                return d;
            }
        }
    }

    /// <summary>
    /// Tests for UnityAction&lt;Scene&gt;, which is a separate type from the two-argument Scene
    /// delegates in this class.
    /// </summary>
    private bool Check_UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene(IntPtr L, int pos)
    {
        return TypeChecker.CheckDelegateType(typeof(UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene>), L, pos);
    }

    /// <summary>
    /// Forwards the Scene delegate to ToLua.Push.
    /// </summary>
    private void Push_UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene(IntPtr L, UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene> o)
    {
        ToLua.Push(L, o);
    }

    /// <summary>
    /// Variant whose delegate takes two Scene values. Its wrapper type is distinct from the Scene
    /// plus LoadSceneMode one, though both have two parameters.
    /// </summary>
    public UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene, UnityEngine.SceneManagement.Scene> UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene_UnityEngine_SceneManagement_Scene(LuaFunction func, LuaTable self, bool flag)
    {
        if (func == null)
        {
            // Both Scene arguments are accepted and discarded.
            UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene, UnityEngine.SceneManagement.Scene> ev = (param0, param1) =>
            {
            };
            return ev;
        }
        else
        {
            if (!flag)
            {
                // The wrapper is built from func alone, and Call is bound next, so self plays no
                // part on this path.
                UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene_UnityEngine_SceneManagement_Scene_Event target = new UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene_UnityEngine_SceneManagement_Scene_Event(func);
                UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene, UnityEngine.SceneManagement.Scene> d = new UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene, UnityEngine.SceneManagement.Scene>(target.Call);
                target.method = d.Method;
                return d;
            }
            else
            {
                // self is captured here. Which of the two Scene arguments the wrapper passes first
                // is decided inside the wrapper, not in this method.
                UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene_UnityEngine_SceneManagement_Scene_Event target = new UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene_UnityEngine_SceneManagement_Scene_Event(func, self);
                UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene, UnityEngine.SceneManagement.Scene> d = new UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene, UnityEngine.SceneManagement.Scene>(target.CallWithSelf);
                target.method = d.Method;
                return d;
            }
        }
    }

    /// <summary>
    /// Checks for the exact type UnityAction&lt;Scene, Scene&gt;.
    /// </summary>
    private bool Check_UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene_UnityEngine_SceneManagement_Scene(IntPtr L, int pos)
    {
        return TypeChecker.CheckDelegateType(typeof(UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene, UnityEngine.SceneManagement.Scene>), L, pos);
    }

    /// <summary>
    /// Passes the Scene-pair delegate straight to ToLua.Push.
    /// </summary>
    private void Push_UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene_UnityEngine_SceneManagement_Scene(IntPtr L, UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene, UnityEngine.SceneManagement.Scene> o)
    {
        ToLua.Push(L, o);
    }

    /// <summary>
    /// Produces a System.Action&lt;GameObject&gt; rather than a UnityAction, using the same null,
    /// Call and CallWithSelf branches.
    /// </summary>
    public System.Action<UnityEngine.GameObject> System_Action_UnityEngine_GameObject(LuaFunction func, LuaTable self, bool flag)
    {
        if (func == null)
        {
            // An empty Action that takes one GameObject, so invoking it with a destroyed or null
            // object is harmless here.
            System.Action<UnityEngine.GameObject> ev = (param0) =>
            {
            };
            return ev;
        }
        else
        {
            if (!flag)
            {
                // Call is bound on this wrapper in the next line, and self is not part of it.
                System_Action_UnityEngine_GameObject_Event target = new System_Action_UnityEngine_GameObject_Event(func);
                System.Action<UnityEngine.GameObject> d = new System.Action<UnityEngine.GameObject>(target.Call);
                target.method = d.Method;
                return d;
            }
            else
            {
                // The self-carrying wrapper for the GameObject action.
                System_Action_UnityEngine_GameObject_Event target = new System_Action_UnityEngine_GameObject_Event(func, self);
                System.Action<UnityEngine.GameObject> d = new System.Action<UnityEngine.GameObject>(target.CallWithSelf);
                target.method = d.Method;
                return d;
            }
        }
    }

    /// <summary>
    /// Tests against System.Action&lt;GameObject&gt;. A UnityAction&lt;GameObject&gt;, if one were
    /// on the stack, is a different delegate type.
    /// </summary>
    private bool Check_System_Action_UnityEngine_GameObject(IntPtr L, int pos)
    {
        return TypeChecker.CheckDelegateType(typeof(System.Action<UnityEngine.GameObject>), L, pos);
    }

    /// <summary>
    /// Forwards an Action&lt;GameObject&gt; to ToLua.Push.
    /// </summary>
    private void Push_System_Action_UnityEngine_GameObject(IntPtr L, System.Action<UnityEngine.GameObject> o)
    {
        ToLua.Push(L, o);
    }

    /// <summary>
    /// Factory for ClickManager.ClickGroundDelegate, a one-parameter delegate judging by the
    /// fallback lambda below. The branches are the same as the other factories.
    /// </summary>
    public ClickManager.ClickGroundDelegate ClickManager_ClickGroundDelegate(LuaFunction func, LuaTable self, bool flag)
    {
        if (func == null)
        {
            // The no-op takes the delegate's single parameter without using it.
            ClickManager.ClickGroundDelegate ev = (param0) =>
            {
            };
            return ev;
        }
        else
        {
            if (!flag)
            {
                ClickManager_ClickGroundDelegate_Event target = new ClickManager_ClickGroundDelegate_Event(func);
                ClickManager.ClickGroundDelegate d = new ClickManager.ClickGroundDelegate(target.Call);
                target.method = d.Method;
                return d;
            }
            else
            {
                ClickManager_ClickGroundDelegate_Event target = new ClickManager_ClickGroundDelegate_Event(func, self);
                // The bound method is CallWithSelf, and the wrapper's method field records it on
                // the next line.
                ClickManager.ClickGroundDelegate d = new ClickManager.ClickGroundDelegate(target.CallWithSelf);
                target.method = d.Method;
                return d;
            }
        }
    }

    /// <summary>
    /// Checks the stack slot for ClickManager.ClickGroundDelegate.
    /// </summary>
    private bool Check_ClickManager_ClickGroundDelegate(IntPtr L, int pos)
    {
        return TypeChecker.CheckDelegateType(typeof(ClickManager.ClickGroundDelegate), L, pos);
    }

    /// <summary>
    /// Pushes a ClickGroundDelegate through ToLua.Push unchanged.
    /// </summary>
    private void Push_ClickManager_ClickGroundDelegate(IntPtr L, ClickManager.ClickGroundDelegate o)
    {
        ToLua.Push(L, o);
    }

    /// <summary>
    /// Builds a System.Action&lt;float, float&gt;. A null func returns a two-argument no-op, and
    /// the flag chooses between Call and CallWithSelf.
    /// </summary>
    public System.Action<float, float> System_Action_float_float(LuaFunction func, LuaTable self, bool flag)
    {
        if (func == null)
        {
            // Both float arguments are ignored.
            System.Action<float, float> ev = (param0, param1) =>
            {
            };
            return ev;
        }
        else
        {
            if (!flag)
            {
                System_Action_float_float_Event target = new System_Action_float_float_Event(func);
                System.Action<float, float> d = new System.Action<float, float>(target.Call);
                target.method = d.Method;
                return d;
            }
            else
            {
                // self enters the float-pair wrapper only when flag is true.
                System_Action_float_float_Event target = new System_Action_float_float_Event(func, self);
                System.Action<float, float> d = new System.Action<float, float>(target.CallWithSelf);
                target.method = d.Method;
                return d;
            }
        }
    }

    /// <summary>
    /// Checks for System.Action&lt;float, float&gt;, which differs from the UnityAction types in
    /// this class even where their parameters look alike.
    /// </summary>
    private bool Check_System_Action_float_float(IntPtr L, int pos)
    {
        return TypeChecker.CheckDelegateType(typeof(System.Action<float, float>), L, pos);
    }

    /// <summary>
    /// Forwards the float-pair action to ToLua.Push.
    /// </summary>
    private void Push_System_Action_float_float(IntPtr L, System.Action<float, float> o)
    {
        ToLua.Push(L, o);
    }

    /// <summary>
    /// Factory for System.Action&lt;bool, int&gt;, with the same three outcomes: an empty delegate,
    /// a Call-bound delegate, or a CallWithSelf-bound delegate.
    /// </summary>
    public System.Action<bool, int> System_Action_bool_int(LuaFunction func, LuaTable self, bool flag)
    {
        if (func == null)
        {
            // The bool and int arguments are discarded, so no value reaches Lua through this
            // fallback.
            System.Action<bool, int> ev = (param0, param1) =>
            {
            };
            return ev;
        }
        else
        {
            if (!flag)
            {
                System_Action_bool_int_Event target = new System_Action_bool_int_Event(func);
                System.Action<bool, int> d = new System.Action<bool, int>(target.Call);
                target.method = d.Method;
                return d;
            }
            else
            {
                // The wrapper keeps self together with func, and CallWithSelf is the delegate
                // target.
                System_Action_bool_int_Event target = new System_Action_bool_int_Event(func, self);
                System.Action<bool, int> d = new System.Action<bool, int>(target.CallWithSelf);
                target.method = d.Method;
                return d;
            }
        }
    }

    /// <summary>
    /// Type check for Action&lt;bool, int&gt;. Parameter order matters, so Action&lt;int, bool&gt;
    /// would not match here.
    /// </summary>
    private bool Check_System_Action_bool_int(IntPtr L, int pos)
    {
        return TypeChecker.CheckDelegateType(typeof(System.Action<bool, int>), L, pos);
    }

    /// <summary>
    /// Hands the bool-int action to ToLua.Push.
    /// </summary>
    private void Push_System_Action_bool_int(IntPtr L, System.Action<bool, int> o)
    {
        ToLua.Push(L, o);
    }

    /// <summary>
    /// Builds a Nirvana.SignalDelegate, which the fallback shows takes one argument. The branching
    /// is identical to the other factories.
    /// </summary>
    public Nirvana.SignalDelegate Nirvana_SignalDelegate(LuaFunction func, LuaTable self, bool flag)
    {
        if (func == null)
        {
            // The single argument is ignored when there is no Lua function to call.
            Nirvana.SignalDelegate ev = (param0) =>
            {
            };
            return ev;
        }
        else
        {
            if (!flag)
            {
                // The wrapper is made from func alone, and Call becomes the target.
                Nirvana_SignalDelegate_Event target = new Nirvana_SignalDelegate_Event(func);
                Nirvana.SignalDelegate d = new Nirvana.SignalDelegate(target.Call);
                target.method = d.Method;
                return d;
            }
            else
            {
                // Self-carrying variant for SignalDelegate.
                Nirvana_SignalDelegate_Event target = new Nirvana_SignalDelegate_Event(func, self);
                Nirvana.SignalDelegate d = new Nirvana.SignalDelegate(target.CallWithSelf);
                target.method = d.Method;
                return d;
            }
        }
    }

    /// <summary>
    /// Asks TypeChecker whether the slot at pos fits SignalDelegate.
    /// </summary>
    private bool Check_Nirvana_SignalDelegate(IntPtr L, int pos)
    {
        return TypeChecker.CheckDelegateType(typeof(Nirvana.SignalDelegate), L, pos);
    }

    /// <summary>
    /// Forwards a SignalDelegate to ToLua.Push.
    /// </summary>
    private void Push_Nirvana_SignalDelegate(IntPtr L, Nirvana.SignalDelegate o)
    {
        ToLua.Push(L, o);
    }

    /// <summary>
    /// Factory for an Action taking a string and an AssetBundleFileInfo, following the same null,
    /// Call and CallWithSelf paths.
    /// </summary>
    public System.Action<string, Nirvana.AssetBundleFileInfo> System_Action_string_Nirvana_AssetBundleFileInfo(LuaFunction func, LuaTable self, bool flag)
    {
        if (func == null)
        {
            // Two ignored parameters, matching the string and AssetBundleFileInfo arguments.
            System.Action<string, Nirvana.AssetBundleFileInfo> ev = (param0, param1) =>
            {
            };
            return ev;
        }
        else
        {
            if (!flag)
            {
                System_Action_string_Nirvana_AssetBundleFileInfo_Event target = new System_Action_string_Nirvana_AssetBundleFileInfo_Event(func);
                System.Action<string, Nirvana.AssetBundleFileInfo> d = new System.Action<string, Nirvana.AssetBundleFileInfo>(target.Call);
                target.method = d.Method;
                return d;
            }
            else
            {
                // self is stored only on this path, next to func.
                System_Action_string_Nirvana_AssetBundleFileInfo_Event target = new System_Action_string_Nirvana_AssetBundleFileInfo_Event(func, self);
                System.Action<string, Nirvana.AssetBundleFileInfo> d = new System.Action<string, Nirvana.AssetBundleFileInfo>(target.CallWithSelf);
                target.method = d.Method;
                return d;
            }
        }
    }

    /// <summary>
    /// Checks for Action&lt;string, AssetBundleFileInfo&gt; exactly.
    /// </summary>
    private bool Check_System_Action_string_Nirvana_AssetBundleFileInfo(IntPtr L, int pos)
    {
        return TypeChecker.CheckDelegateType(typeof(System.Action<string, Nirvana.AssetBundleFileInfo>), L, pos);
    }

    /// <summary>
    /// Pushes the asset-bundle action through ToLua.Push.
    /// </summary>
    private void Push_System_Action_string_Nirvana_AssetBundleFileInfo(IntPtr L, System.Action<string, Nirvana.AssetBundleFileInfo> o)
    {
        ToLua.Push(L, o);
    }

    /// <summary>
    /// Factory for AssetManager.UpdateDelegate. Its fallback lambda takes four parameters, the
    /// widest signature in this class. The structure is otherwise unchanged.
    /// </summary>
    public Nirvana.AssetManager.UpdateDelegate Nirvana_AssetManager_UpdateDelegate(LuaFunction func, LuaTable self, bool flag)
    {
        if (func == null)
        {
            // All four arguments are accepted and ignored, so an update callback with no Lua
            // function does nothing.
            Nirvana.AssetManager.UpdateDelegate ev = (param0, param1, param2, param3) =>
            {
            };
            return ev;
        }
        else
        {
            if (!flag)
            {
                Nirvana_AssetManager_UpdateDelegate_Event target = new Nirvana_AssetManager_UpdateDelegate_Event(func);
                Nirvana.AssetManager.UpdateDelegate d = new Nirvana.AssetManager.UpdateDelegate(target.Call);
                target.method = d.Method;
                return d;
            }
            else
            {
                // The four-argument wrapper receives self here, and CallWithSelf is bound next.
                Nirvana_AssetManager_UpdateDelegate_Event target = new Nirvana_AssetManager_UpdateDelegate_Event(func, self);
                Nirvana.AssetManager.UpdateDelegate d = new Nirvana.AssetManager.UpdateDelegate(target.CallWithSelf);
                target.method = d.Method;
                return d;
            }
        }
    }

    /// <summary>
    /// Type check for AssetManager.UpdateDelegate.
    /// </summary>
    private bool Check_Nirvana_AssetManager_UpdateDelegate(IntPtr L, int pos)
    {
        return TypeChecker.CheckDelegateType(typeof(Nirvana.AssetManager.UpdateDelegate), L, pos);
    }

    /// <summary>
    /// Forwards an UpdateDelegate to ToLua.Push.
    /// </summary>
    private void Push_Nirvana_AssetManager_UpdateDelegate(IntPtr L, Nirvana.AssetManager.UpdateDelegate o)
    {
        ToLua.Push(L, o);
    }

    /// <summary>
    /// Builds a System.Action&lt;UnityEngine.Object&gt;. The parameter is the Unity object base
    /// type, not System.Object.
    /// </summary>
    public System.Action<UnityEngine.Object> System_Action_UnityEngine_Object(LuaFunction func, LuaTable self, bool flag)
    {
        if (func == null)
        {
            // The fallback accepts any UnityEngine.Object, null included, and does nothing with
            // it.
            System.Action<UnityEngine.Object> ev = (param0) =>
            {
            };
            return ev;
        }
        else
        {
            if (!flag)
            {
                System_Action_UnityEngine_Object_Event target = new System_Action_UnityEngine_Object_Event(func);
                System.Action<UnityEngine.Object> d = new System.Action<UnityEngine.Object>(target.Call);
                target.method = d.Method;
                return d;
            }
            else
            {
                // self goes into the wrapper only on this branch.
                System_Action_UnityEngine_Object_Event target = new System_Action_UnityEngine_Object_Event(func, self);
                System.Action<UnityEngine.Object> d = new System.Action<UnityEngine.Object>(target.CallWithSelf);
                target.method = d.Method;
                return d;
            }
        }
    }

    /// <summary>
    /// Checks the slot against Action&lt;UnityEngine.Object&gt;. The more specific
    /// Action&lt;GameObject&gt; and Action&lt;ScriptableObject&gt; have their own checks in this
    /// class.
    /// </summary>
    private bool Check_System_Action_UnityEngine_Object(IntPtr L, int pos)
    {
        return TypeChecker.CheckDelegateType(typeof(System.Action<UnityEngine.Object>), L, pos);
    }

    /// <summary>
    /// Passes the action to ToLua.Push unchanged.
    /// </summary>
    private void Push_System_Action_UnityEngine_Object(IntPtr L, System.Action<UnityEngine.Object> o)
    {
        ToLua.Push(L, o);
    }

    /// <summary>
    /// Factory for EventTriggerListener.PointerEventDelegate, which takes one argument per its
    /// fallback lambda.
    /// </summary>
    public Nirvana.EventTriggerListener.PointerEventDelegate Nirvana_EventTriggerListener_PointerEventDelegate(LuaFunction func, LuaTable self, bool flag)
    {
        if (func == null)
        {
            // Ignores the pointer event argument.
            Nirvana.EventTriggerListener.PointerEventDelegate ev = (param0) =>
            {
            };
            return ev;
        }
        else
        {
            if (!flag)
            {
                Nirvana_EventTriggerListener_PointerEventDelegate_Event target = new Nirvana_EventTriggerListener_PointerEventDelegate_Event(func);
                Nirvana.EventTriggerListener.PointerEventDelegate d = new Nirvana.EventTriggerListener.PointerEventDelegate(target.Call);
                target.method = d.Method;
                return d;
            }
            else
            {
                // Pointer-event wrapper built with self, paired with CallWithSelf below.
                Nirvana_EventTriggerListener_PointerEventDelegate_Event target = new Nirvana_EventTriggerListener_PointerEventDelegate_Event(func, self);
                Nirvana.EventTriggerListener.PointerEventDelegate d = new Nirvana.EventTriggerListener.PointerEventDelegate(target.CallWithSelf);
                target.method = d.Method;
                return d;
            }
        }
    }

    /// <summary>
    /// Checks for PointerEventDelegate. It is distinct from the base-event and axis-event delegates
    /// of the same listener.
    /// </summary>
    private bool Check_Nirvana_EventTriggerListener_PointerEventDelegate(IntPtr L, int pos)
    {
        return TypeChecker.CheckDelegateType(typeof(Nirvana.EventTriggerListener.PointerEventDelegate), L, pos);
    }

    /// <summary>
    /// Forwards the pointer-event delegate to ToLua.Push.
    /// </summary>
    private void Push_Nirvana_EventTriggerListener_PointerEventDelegate(IntPtr L, Nirvana.EventTriggerListener.PointerEventDelegate o)
    {
        ToLua.Push(L, o);
    }

    /// <summary>
    /// Factory for EventTriggerListener.BaseEventDelegate, with the same shape as the pointer-event
    /// factory but its own wrapper type.
    /// </summary>
    public Nirvana.EventTriggerListener.BaseEventDelegate Nirvana_EventTriggerListener_BaseEventDelegate(LuaFunction func, LuaTable self, bool flag)
    {
        if (func == null)
        {
            // The base-event argument is discarded.
            Nirvana.EventTriggerListener.BaseEventDelegate ev = (param0) =>
            {
            };
            return ev;
        }
        else
        {
            if (!flag)
            {
                Nirvana_EventTriggerListener_BaseEventDelegate_Event target = new Nirvana_EventTriggerListener_BaseEventDelegate_Event(func);
                Nirvana.EventTriggerListener.BaseEventDelegate d = new Nirvana.EventTriggerListener.BaseEventDelegate(target.Call);
                target.method = d.Method;
                return d;
            }
            else
            {
                // self is handed to the base-event wrapper only here.
                Nirvana_EventTriggerListener_BaseEventDelegate_Event target = new Nirvana_EventTriggerListener_BaseEventDelegate_Event(func, self);
                Nirvana.EventTriggerListener.BaseEventDelegate d = new Nirvana.EventTriggerListener.BaseEventDelegate(target.CallWithSelf);
                target.method = d.Method;
                return d;
            }
        }
    }

    /// <summary>
    /// Checks for BaseEventDelegate specifically.
    /// </summary>
    private bool Check_Nirvana_EventTriggerListener_BaseEventDelegate(IntPtr L, int pos)
    {
        return TypeChecker.CheckDelegateType(typeof(Nirvana.EventTriggerListener.BaseEventDelegate), L, pos);
    }

    /// <summary>
    /// Pushes a BaseEventDelegate through ToLua.Push.
    /// </summary>
    private void Push_Nirvana_EventTriggerListener_BaseEventDelegate(IntPtr L, Nirvana.EventTriggerListener.BaseEventDelegate o)
    {
        ToLua.Push(L, o);
    }

    /// <summary>
    /// Factory for EventTriggerListener.AxisEventDelegate, with one parameter and the same three
    /// branches.
    /// </summary>
    public Nirvana.EventTriggerListener.AxisEventDelegate Nirvana_EventTriggerListener_AxisEventDelegate(LuaFunction func, LuaTable self, bool flag)
    {
        if (func == null)
        {
            // Ignores the axis event argument.
            Nirvana.EventTriggerListener.AxisEventDelegate ev = (param0) =>
            {
            };
            return ev;
        }
        else
        {
            if (!flag)
            {
                Nirvana_EventTriggerListener_AxisEventDelegate_Event target = new Nirvana_EventTriggerListener_AxisEventDelegate_Event(func);
                Nirvana.EventTriggerListener.AxisEventDelegate d = new Nirvana.EventTriggerListener.AxisEventDelegate(target.Call);
                target.method = d.Method;
                return d;
            }
            else
            {
                // Axis-event wrapper carrying self, bound via CallWithSelf.
                Nirvana_EventTriggerListener_AxisEventDelegate_Event target = new Nirvana_EventTriggerListener_AxisEventDelegate_Event(func, self);
                Nirvana.EventTriggerListener.AxisEventDelegate d = new Nirvana.EventTriggerListener.AxisEventDelegate(target.CallWithSelf);
                target.method = d.Method;
                return d;
            }
        }
    }

    /// <summary>
    /// Checks for AxisEventDelegate.
    /// </summary>
    private bool Check_Nirvana_EventTriggerListener_AxisEventDelegate(IntPtr L, int pos)
    {
        return TypeChecker.CheckDelegateType(typeof(Nirvana.EventTriggerListener.AxisEventDelegate), L, pos);
    }

    /// <summary>
    /// Forwards the axis-event delegate to ToLua.Push.
    /// </summary>
    private void Push_Nirvana_EventTriggerListener_AxisEventDelegate(IntPtr L, Nirvana.EventTriggerListener.AxisEventDelegate o)
    {
        ToLua.Push(L, o);
    }

    /// <summary>
    /// Factory for System.Action&lt;ScriptableObject&gt;, the last signature here, using the same
    /// null, Call and CallWithSelf paths.
    /// </summary>
    public System.Action<UnityEngine.ScriptableObject> System_Action_UnityEngine_ScriptableObject(LuaFunction func, LuaTable self, bool flag)
    {
        if (func == null)
        {
            // A one-parameter no-op for ScriptableObject callbacks when func is null.
            System.Action<UnityEngine.ScriptableObject> ev = (param0) =>
            {
            };
            return ev;
        }
        else
        {
            if (!flag)
            {
                System_Action_UnityEngine_ScriptableObject_Event target = new System_Action_UnityEngine_ScriptableObject_Event(func);
                System.Action<UnityEngine.ScriptableObject> d = new System.Action<UnityEngine.ScriptableObject>(target.Call);
                target.method = d.Method;
                return d;
            }
            else
            {
                // self is stored in the wrapper only when flag is true.
                System_Action_UnityEngine_ScriptableObject_Event target = new System_Action_UnityEngine_ScriptableObject_Event(func, self);
                System.Action<UnityEngine.ScriptableObject> d = new System.Action<UnityEngine.ScriptableObject>(target.CallWithSelf);
                target.method = d.Method;
                return d;
            }
        }
    }

    /// <summary>
    /// Checks the slot against Action&lt;ScriptableObject&gt;.
    /// </summary>
    private bool Check_System_Action_UnityEngine_ScriptableObject(IntPtr L, int pos)
    {
        return TypeChecker.CheckDelegateType(typeof(System.Action<UnityEngine.ScriptableObject>), L, pos);
    }

    /// <summary>
    /// Forwards an Action&lt;ScriptableObject&gt; to ToLua.Push without inspecting it.
    /// </summary>
    private void Push_System_Action_UnityEngine_ScriptableObject(IntPtr L, System.Action<UnityEngine.ScriptableObject> o)
    {
        ToLua.Push(L, o);
    }
}
