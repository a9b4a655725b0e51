using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine's objects and the Lua state are shared by the whole process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// What the tests do in the engine's place: a fresh scene for each test, serialized fields, and a
/// Lua script run by the start, LuaClient.
/// </summary>
public abstract class EngineTest
{
    protected EngineTest()
    {
        SceneManager.LoadScene("test");
    }

    protected static void Serialize(object component, string field, object value)
    {
        component.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(component, value);
    }

    /// <summary>
    /// Runs the script as the main Lua file; a Lua error fails the test.
    /// </summary>
    protected static LuaClient RunLua(string script)
    {
        string file = Path.GetTempFileName();
        File.WriteAllText(file, script);
        LuaClient client = new GameObject("LuaClient").AddComponent<LuaClient>();
        client.mainLuaFile = file;
        client.gameObject.SendMessage("Start");
        return client;
    }

    protected static GameSDK StartGameSDK()
    {
        GameSDK sdk = new GameObject("GameSDK").AddComponent<GameSDK>();
        sdk.gameObject.SendMessage("Start");
        return sdk;
    }
}
