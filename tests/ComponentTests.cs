/*
 * Checks game components against the stub engine. Each test builds the objects a component looks
 * up by name, sends an engine message and reads the result. Picture fetches finish inside Update,
 * because the stub's StartCoroutine drains the coroutine and Send fetches before it returns.
 */
using System;
using System.Buffers.Binary;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ComponentTests : EngineTest
{
    // The start of a PNG file: its signature and the size in its header.
    static byte[] Png(int width, int height)
    {
        // Only the signature and the size matter: the stub's DownloadHandlerTexture reads width
        // and height as big-endian ints at offsets 16 and 20.
        byte[] png = { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A, 0, 0, 0, 13, 0x49, 0x48, 0x44, 0x52, 0, 0, 0, 0, 0, 0, 0, 0 };
        BinaryPrimitives.WriteInt32BigEndian(png.AsSpan(16), width);
        BinaryPrimitives.WriteInt32BigEndian(png.AsSpan(20), height);
        return png;
    }

    static Image Picture(string name, string flag)
    {
        Image image = new GameObject(name).AddComponent<Image>();
        // The private flag field names the object whose Text holds the picture's URL.
        Serialize(image.gameObject.AddComponent<LoadTexture>(), "flag", flag);
        return image;
    }

    [Fact]
    public void APictureServedOverHttpBecomesTheSprite()
    {
        // Binding to port 0 lets the system pick a free port, and the probe is stopped so
        // HttpListener can take it.
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        using var server = new HttpListener();
        server.Prefixes.Add($"http://127.0.0.1:{port}/");
        server.Start();
        _ = Task.Run(() =>
        {
            HttpListenerContext context = server.GetContext();
            context.Response.OutputStream.Write(Png(7, 3));
            context.Response.Close();
        });
        new GameObject("girlPicUrl").AddComponent<Text>().text = $"http://127.0.0.1:{port}/girl.png";
        Image image = Picture("Picture", "girlPicUrl");

        image.gameObject.SendMessage("Update");

        Sprite sprite = image.sprite;
        Assert.Equal((7, 3), (sprite.texture.width, sprite.texture.height));
        Assert.Equal((0f, 0f, 7f, 3f), (sprite.rect.x, sprite.rect.y, sprite.rect.width, sprite.rect.height));
        Assert.Equal((0.5f, 0.5f), (sprite.pivot.x, sprite.pivot.y));
    }

    [Fact]
    public void TheTitleTakesPfTitleAndAFailedFetchKeepsTheSprite()
    {
        string file = Path.GetTempFileName();
        File.WriteAllBytes(file, Png(4, 2));
        // pf_title is a file URL to a real picture while titlePicUrl points to a missing file, so
        // a width of 4 shows that pf_title was used.
        StartGameSDK().pf_title = new Uri(file).AbsoluteUri;
        GameObject title0 = new GameObject("PF-Title0");
        title0.AddComponent<RectTransform>().localScale = Vector3.zero;
        new GameObject("titlePicUrl").AddComponent<Text>().text = "file:///not/this/one.png";
        Image title = Picture("Title", "titlePicUrl");

        title.gameObject.SendMessage("Update");
        Assert.Equal(4, title.sprite.texture.width);
        Assert.Equal(new Vector3(1, 1, 1), title0.transform.localScale);
        // Once an active object named Title1 exists, the next Update is expected to hide
        // PF-Title0.
        new GameObject("Title1");
        title.gameObject.SendMessage("Update");
        Assert.False(title0.activeSelf);

        new GameObject("girlPicUrl").AddComponent<Text>().text = "file:///no/such/picture.png";
        Image girl = Picture("Girl", "girlPicUrl");
        // A fetch of a missing file sets isNetworkError in the stub, and the sprite set beforehand
        // must stay.
        girl.sprite = title.sprite;
        girl.gameObject.SendMessage("Update");
        Assert.Same(title.sprite, girl.sprite);
    }

    [Fact]
    public void GizmosPlayTheAnimationPoseBeforeStart()
    {
        Animator animator = new GameObject("Model").AddComponent<Animator>();
        AnimEffectDebuger debuger = animator.gameObject.AddComponent<AnimEffectDebuger>();
        debuger.AnimName = "attack";
        debuger.AnimTime = 0.3f;

        // No Start is sent. The pose is expected to be played on layer 0 at AnimTime, with the
        // animator updated by zero seconds.
        animator.gameObject.SendMessage("OnDrawGizmos");

        Assert.Equal(("attack", 0, 0.3f, 0f), (animator.stateName, animator.layer, animator.normalizedTime, animator.updatedBy));
    }

    [Fact]
    public void PlayExeGetsWinExec2sArgumentAndTheQuitNotice()
    {
        GameSDK sdk = StartGameSDK();
        string dir = Directory.CreateTempSubdirectory().FullName, calls = Path.Combine(dir, "calls");
        // The path string that GameSDK builds: on this machine, a file beside the folder.
        string play = dir + "\\" + "play.exe";
        // The script appends its arguments to calls as one line, so each launch leaves a line to
        // read.
        File.WriteAllText(play, $"#!/bin/sh\necho \"$@\" >> '{calls}'\n");
        File.SetUnixFileMode(play, UnixFileMode.UserRead | UnixFileMode.UserWrite | UnixFileMode.UserExecute);
        try
        {
            GameSDK.workdir = dir;
            RunLua("GameSDK.WinExec2('--server=7', 1)");
            WaitForLines(calls, 1);
            sdk.gameObject.SendMessage("OnApplicationQuit");
            WaitForLines(calls, 2);
            Assert.Equal(new[] { "--server=7", "--GameExit=1" }, File.ReadAllLines(calls));
        }
        finally
        {
            File.Delete(play);
        }
    }

    static void WaitForLines(string file, int count)
    {
        // Polls up to 100 times at 100 ms intervals and returns without failing; the assertion
        // after it reports a missing line.
        for (int i = 0; i < 100 && (!File.Exists(file) || File.ReadAllLines(file).Length < count); i++) Thread.Sleep(100);
    }

    [Fact]
    public void WorkdirIsTheGameFolderOnTheWindowsPlayerElseTheCurrentFolder()
    {
        RuntimePlatform platform = Application.platform;
        // Application.platform is static and shared by every test, so it is restored in finally.
        Application.platform = RuntimePlatform.WindowsPlayer;
        try
        {
            StartGameSDK();
            Assert.Equal("D:\\XLZZ", GameSDK.workdir);
        }
        finally
        {
            Application.platform = platform;
        }
        StartGameSDK();
        Assert.Equal(Environment.CurrentDirectory, GameSDK.workdir);
    }
}
