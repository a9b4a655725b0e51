/*
 * Turns Lua functions from a small script into .NET delegates with DelegateFactory.CreateDelegate
 * and calls them. It then checks the globals those functions set by running assert in the same Lua
 * state.
 */
using System;
using LuaInterface;
using UnityEngine.Events;
using Xunit;

public class DelegateFactoryTests : EngineTest
{
    const string Script = """
        function onText(s) got = s end
        function onPair(a, b) pair = a .. ',' .. b end
        function onUpdate(finished, total, bytes, totalBytes) update = finished .. '/' .. total .. ' ' .. bytes .. '/' .. totalBytes end
        owner = {}
        function addToOwner(self, a, b) self.sum = a + b end
        """;

    [Fact]
    public void ADelegateCallsTheLuaFunction()
    {
        LuaState lua = RunLua(Script).LuaState;

        var d = (UnityAction<string>)DelegateFactory.CreateDelegate(typeof(UnityAction<string>), lua.GetFunction("onText"));
        d("hi");

        lua.DoString("assert(got == 'hi', got)");
        // Creating the delegate is expected to leave type-check and push handlers registered for
        // UnityAction<string>.
        Assert.NotNull(TypeTraits<UnityAction<string>>.Check);
        Assert.NotNull(StackTraits<UnityAction<string>>.Push);
    }

    [Fact]
    public void SelfNoFunctionUnknownTypesAndEachTypesArguments()
    {
        LuaState lua = RunLua(Script).LuaState;

        // The owner table is passed as self, so addToOwner gets it before the two floats and
        // stores 1.5 + 2 = 3.5.
        var withSelf = (Action<float, float>)DelegateFactory.CreateDelegate(typeof(Action<float, float>), lua.GetFunction("addToOwner"), lua.GetTable("owner"));
        withSelf(1.5f, 2f);
        var pair = (Action<float, float>)DelegateFactory.CreateDelegate(typeof(Action<float, float>), lua.GetFunction("onPair"));
        pair(1.5f, 2f);
        var update = (Nirvana.AssetManager.UpdateDelegate)DelegateFactory.CreateDelegate(typeof(Nirvana.AssetManager.UpdateDelegate), lua.GetFunction("onUpdate"));
        update(3, 4, 5000L, 6000L);
        lua.DoString("assert(owner.sum == 3.5, owner.sum) assert(pair == '1.5,2.0', pair) assert(update == '3/4 5000/6000', update)");

        // With no function, the delegate is expected to do nothing when called.
        var none = (Action<bool, int>)DelegateFactory.CreateDelegate(typeof(Action<bool, int>), null);
        none(true, 1);
        // A delegate type the factory does not know makes creation throw LuaException.
        Assert.Throws<LuaException>(() => DelegateFactory.CreateDelegate(typeof(Action<int>), lua.GetFunction("onText")));
    }
}
