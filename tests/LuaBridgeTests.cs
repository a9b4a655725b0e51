/*
 * Checks the Lua bindings end to end. One test runs the Example program as a child process on a
 * Lua script and inspects its output. The others run Lua through RunLua from EngineTest and put
 * their checks inside the script, so a failed Lua assert or an uncaught error fails the test. They
 * cover GameSDK fields and statics, SwipeDirection values, and how bad calls surface as catchable
 * Lua errors.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

public class LuaBridgeTests : EngineTest
{
    [Fact]
    public void ExampleRunsTheLuaFileWithTheLaunchParameters()
    {
        // The script reads the launch values back through GameSDK.Instance, so the output only
        // matches if -token and -uid are applied before the file runs.
        string file = Path.GetTempFileName();
        File.WriteAllText(file, "print('token=' .. GameSDK.Instance.token .. ' uid=' .. GameSDK.Instance.uid)");
        var start = new ProcessStartInfo("dotnet", new[] { Path.Combine(AppContext.BaseDirectory, "Example.dll"), file, "-token=abc", "-uid=42" })
        {
            RedirectStandardOutput = true,
            RedirectStandardError = true,
        };
        using Process example = Process.Start(start);
        // Standard error is drained in the background; otherwise a child that fills that pipe
        // could block while this thread waits on standard output.
        _ = example.StandardError.ReadToEndAsync();
        string output = example.StandardOutput.ReadToEnd();
        example.WaitForExit();

        Assert.Contains("token=abc uid=42", output);
        // WindowMaxAndMin's Start, through the user32 stand-in.
        Assert.Contains("ShowWindow(0x10010, 3)", output);
        // The quit message has to be the last thing printed, after the script output and the
        // window call.
        Assert.EndsWith("OnApplicationQuit sent", output.Trim());
    }

    [Fact]
    public void GameSDKIsReadAndSetFromLua()
    {
        GameSDK sdk = StartGameSDK();
        string before = GameSDK.workdir;
        // In a $$ raw string only {{...}} interpolates, and Lua's [[ ]] long brackets keep the
        // backslashes in the paths literal; WinExec follows the Windows rule that results above 31
        // mean success.
        RunLua($$"""
            local sdk = GameSDK.Instance
            for _, k in ipairs({'token', 'uid', 'pf', 'extend', 'serverid', 'media', 'pf_title'}) do
              sdk[k] = k .. '!'
              assert(sdk[k] == k .. '!', k)
            end
            assert(GameSDK.workdir == [[{{before}}]])
            GameSDK.workdir = 'E:\\game'
            assert(GameSDK.workdir == 'E:\\game')
            assert(GameSDK.getWorkDir() == [[{{Environment.CurrentDirectory}}]])
            assert(GameSDK.WinExec('true', 1) > 31)
            assert(GameSDK.WinExec('no-such-program', 1) <= 31)
            assert(type(GameSDK.GetmacAddress()) == 'string')
            assert(tostring(sdk) == tostring(GameSDK.Instance))
            assert(sdk == GameSDK.Instance)
            """);

        // Reading the fields back in C# shows the Lua writes reached the same object StartGameSDK
        // returned.
        Assert.Equal(new[] { "token!", "uid!", "pf!", "extend!", "serverid!", "media!", "pf_title!" },
            new[] { sdk.token, sdk.uid, sdk.pf, sdk.extend, sdk.serverid, sdk.media, sdk.pf_title });
        Assert.Equal("E:\\game", GameSDK.workdir);
    }

    [Fact]
    public void SwipeDirectionValuesCompareAndPrint()
    {
        // IntToEnum truncates 2.9 to 2 and maps a non-number to None, and assigning to a member
        // must raise an error naming it and leave it unchanged.
        RunLua("""
            local S = SwipeDirection
            assert(tostring(S.Left) == 'Left' and tostring(S.DownRight) == 'DownRight')
            assert(S.Left == S.Left and S.Left ~= S.Right)
            assert(S.IntToEnum(2) == S.Right and S.IntToEnum(2.9) == S.Right)
            assert(S.IntToEnum('abc') == S.None)
            local ok, err = pcall(function() S.Left = S.Right end)
            assert(not ok and err:find('Left'), err)
            assert(tostring(S.Left) == 'Left')
            """);
    }

    [Fact]
    public void ErrorsAreRaisedInLuaAndTheStateGoesOn()
    {
        // pcall catches each failure so its message can be matched as plain text, and the script
        // then shows the same map still works, including a pcall inside a coroutine.
        RunLua("""
            local map = GridFindWay.New(4, 3)
            local function fails(message, f, ...)
              local ok, err = pcall(f, ...)
              assert(not ok and err:find(message, 1, true), tostring(err))
            end
            fails("arguments", map.FindWay, 0, 0, 1, 1)
            fails("number expected", map.FindWay, map, 'a', 0, 1, 1)
            fails("GridFindWay expected", map.FindWay, {}, 0, 0, 1, 1)
            fails("invalid arguments to ctor method: GridFindWay.New", GridFindWay.New)
            fails("attempt to index Width on a nil value", function() return GridFindWay.Width end)
            fails("Width", function() map.Width = 5 end)
            fails("string expected", function() GameSDK.workdir = {} end)
            assert(map.Width == 4 and map.Height == 3)
            assert(map:FindWay(0, 0, 3, 2))
            assert(coroutine.wrap(function() return map.Width, pcall(map.FindWay, 1) end)() == 4)
            """);
    }
}
