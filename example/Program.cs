// The engine's part, played outside the engine: builds one scene of the game's components and sends
// them the engine's messages frame by frame.
// Usage: Example <main Lua file> [-token=... -uid=... -pf=... -extend=... -serverid=... -media=...] [-pic=URL]
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

class Program
{
    static void Main(string[] args)
    {
        GameSDK sdk = new GameObject("GameSDK").AddComponent<GameSDK>();
        new GameObject("LuaClient").AddComponent<LuaClient>().mainLuaFile = args[0];

        Transform player = new GameObject("Player").transform;
        player.position = new Vector3(10, 0, 5);
        CameraFollow follow = new GameObject("CameraRig").AddComponent<CameraFollow>();
        Camera camera = new GameObject("Camera").AddComponent<Camera>();
        camera.transform.SetParent(follow.transform);
        AudioListener listener = new GameObject("AudioListener").AddComponent<AudioListener>();
        // Serialized fields, filled as the engine's deserializer fills them.
        Serialize(follow, "target", player);
        Serialize(follow, "audioListener", listener);
        Serialize(follow, "transforms", new[] { new CameraFollow.CameraTransform { Name = "default" } });

        Animator animator = new GameObject("Model").AddComponent<Animator>();
        AnimEffectDebuger debuger = animator.gameObject.AddComponent<AnimEffectDebuger>();
        debuger.AnimTime = 0.5f;
        new GameObject("Window").AddComponent<WindowMaxAndMin>();
        string pic = args.FirstOrDefault(a => a.StartsWith("-pic="));
        new GameObject("girlPicUrl").AddComponent<Text>().text = pic == null ? string.Empty : pic.Substring("-pic=".Length);
        Image image = new GameObject("Picture").AddComponent<Image>();
        image.gameObject.AddComponent<LoadTexture>();

        Time.deltaTime = 0.02f;
        Send("Awake");
        Send("Start");
        for (int frame = 0; frame < 5; frame++)
        {
            Send("Update");
            Send("LateUpdate");
        }
        Send("OnDrawGizmos");

        Console.WriteLine($"GameSDK: token={sdk.token} uid={sdk.uid} workdir={GameSDK.workdir}");
        Console.WriteLine($"CameraFollow: position {follow.transform.position} rotation {follow.transform.rotation.eulerAngles} fieldOfView {camera.fieldOfView}");
        Console.WriteLine($"AudioListener: position {listener.transform.position}");
        Console.WriteLine(image.sprite == null ? "LoadTexture: no sprite" : $"LoadTexture: sprite {image.sprite.texture.width}x{image.sprite.texture.height}");
        Console.WriteLine($"AnimEffectDebuger: {animator.stateName} at {animator.normalizedTime} on layer {animator.layer}, updated by {animator.updatedBy}");
        Send("OnApplicationQuit");
        Console.WriteLine("OnApplicationQuit sent");
    }

    static void Serialize(object component, string field, object value)
    {
        component.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(component, value);
    }

    /// <summary>
    /// Sends the message to every active object; an exception is logged, as the engine does, and
    /// the others still get the message.
    /// </summary>
    static void Send(string message)
    {
        foreach (GameObject gameObject in UnityEngine.Object.FindObjectsOfType<GameObject>())
        {
            try
            {
                gameObject.SendMessage(message);
            }
            catch (Exception e)
            {
                Debug.LogError($"{message} on {gameObject.name}: {e}");
            }
        }
    }
}
