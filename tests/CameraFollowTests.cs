/*
 * Drives a CameraFollow rig the way the game loop would. Each test builds a rig with a child
 * camera, sets its presets before Awake, then calls Frame to send Update to the tween object and
 * LateUpdate to the rig with a chosen deltaTime. Position, rotation and field of view are read
 * back and compared with values worked out from the default preset's offset.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class CameraFollowTests : EngineTest
{
    // The default preset's offset from the target.
    static readonly Vector3 Offset = new Vector3(6.67f, 8.8f, 5.6f);

    /// <summary>
    /// The presets go into the private transforms field before Awake is sent, so Awake sees them.
    /// With none given, the field keeps its declared value, which NoPresetsLogsTheError relies on.
    /// </summary>
    static CameraFollow Rig(out Camera camera, params CameraFollow.CameraTransform[] presets)
    {
        CameraFollow follow = new GameObject("CameraRig").AddComponent<CameraFollow>();
        camera = new GameObject("Camera").AddComponent<Camera>();
        camera.transform.SetParent(follow.transform);
        if (presets.Length > 0) Serialize(follow, "transforms", presets);
        follow.gameObject.SendMessage("Awake");
        return follow;
    }

    static Transform Target(CameraFollow follow, Vector3 position)
    {
        Transform target = new GameObject("Player").transform;
        target.position = position;
        Serialize(follow, "target", target);
        return target;
    }

    // One frame: the tweens' Update, then the rig's LateUpdate.
    static void Frame(CameraFollow follow, float deltaTime)
    {
        Time.deltaTime = deltaTime;
        // Find gives null while no active object has that name, and then only LateUpdate runs.
        GameObject.Find("[DOTween]")?.SendMessage("Update");
        follow.gameObject.SendMessage("LateUpdate");
    }

    static void Near(Vector3 expected, Vector3 actual, float tolerance = 1e-3f)
    {
        Assert.True((expected - actual).magnitude < tolerance, $"expected {expected}, got {actual}");
    }

    [Fact]
    public void TheRigFollowsTheTargetByThePresetsOffset()
    {
        CameraFollow follow = Rig(out Camera camera, new CameraFollow.CameraTransform());
        Near(new Vector3(40, 229.98f, 0), follow.transform.rotation.eulerAngles, 0.01f);
        Assert.Equal(40, camera.fieldOfView);
        Transform target = Target(follow, new Vector3(1, 2, 3));
        AudioListener listener = new GameObject("AudioListener").AddComponent<AudioListener>();
        Serialize(follow, "audioListener", listener);

        Frame(follow, 0.02f);

        // Target (1,2,3) plus the offset puts the rig at (7.67, 10.8, 8.6), while the listener
        // sits on the target itself.
        Near(target.position + Offset, follow.transform.position);
        Near(target.position, listener.transform.position);
    }

    [Fact]
    public void PresetsBlendAtTheirSpeedAndAnOverrideServesOneBlend()
    {
        var wide = new CameraFollow.CameraTransform { Name = "wide", FieldOfView = 60, LerpSpeed = 2 };
        CameraFollow follow = Rig(out Camera camera, new CameraFollow.CameraTransform { Name = "default" }, wide);
        Target(follow, Vector3.zero);

        follow.SetCameraTransformByName("wide");
        // At LerpSpeed 2, each 0.25 s frame covers 0.5 of the blend from 40 to 60, giving 50 and
        // then 60; the progress is linear in time.
        Frame(follow, 0.25f);
        Assert.Equal(50, camera.fieldOfView, 3);
        Frame(follow, 0.25f);
        Assert.Equal(60, camera.fieldOfView, 3);

        // Speed 4 finishes the blend from 60 to 40 in one 0.25 s frame. The next blend is back at
        // speed 2 and only reaches 50.
        follow.SetOverrideLerpSpeed(4);
        follow.SetCameraTransform(0);
        Frame(follow, 0.25f);
        Assert.Equal(40, camera.fieldOfView, 3);
        follow.SetCameraTransform(1);
        Frame(follow, 0.25f);
        Assert.Equal(50, camera.fieldOfView, 3);

        // Neither restarts the blend.
        follow.SetCameraTransform(2);
        follow.SetCameraTransformByName("none");
        // Index 2 lies past the two presets and no preset is named none, so the index is expected
        // to stay at 1.
        Assert.Equal(1, follow.GetCameraTransformIndex());
        Frame(follow, 0.25f);
        Assert.Equal(60, camera.fieldOfView, 3);

        follow.SetCameraTransform(0);
        follow.SyncImmediate();
        Assert.Equal(40, camera.fieldOfView, 3);
    }

    [Fact]
    public void ExtraRotationAndFieldOfViewAreSetOrTweenedAndClearedBySceneChange()
    {
        CameraFollow follow = Rig(out Camera camera, new CameraFollow.CameraTransform());
        Target(follow, Vector3.zero);

        follow.Rotation = 90;
        follow.FieldOfView = 5;
        Frame(follow, 0.02f);
        // An extra Rotation of 90 turns the offset (6.67, 8.8, 5.6) about the up axis to (5.6,
        // 8.8, −6.67), and the extra field of view adds 5 to the preset's 40.
        Near(new Vector3(5.6f, 8.8f, -6.67f), follow.transform.position);
        Assert.Equal(45, camera.fieldOfView, 3);

        follow.DoRotation(180, 0.5f);
        follow.DOFieldOfView(15, 0.5f);
        // Both tweens last 0.5 s, so the rotation is halfway from 90 to 180 after 0.25 s. Three
        // more frames end them at 180, giving the offset (−6.67, 8.8, −5.6), and at 40 + 15 = 55.
        Frame(follow, 0.25f);
        Assert.Equal(135, follow.Rotation, 3);
        for (int i = 0; i < 3; i++) Frame(follow, 0.25f);
        Near(new Vector3(-6.67f, 8.8f, -5.6f), follow.transform.position);
        Assert.Equal(55, camera.fieldOfView, 3);

        // The rig is kept across scenes; the cleared extras reach the view at once.
        UnityEngine.Object.DontDestroyOnLoad(follow.gameObject);
        // Loading removes every object not kept by DontDestroyOnLoad. The rig is expected to reset
        // its extras and reapply the preset without any frame.
        SceneManager.LoadScene("next");
        Assert.Equal((0f, 0f), (follow.Rotation, follow.FieldOfView));
        Assert.Equal(40, camera.fieldOfView, 3);
        Near(new Vector3(40, 229.98f, 0), follow.transform.rotation.eulerAngles, 0.01f);
    }

    [Fact]
    public void TargetPosIsFollowedElasticallyAndSnapsWhenTheStepWouldOvershoot()
    {
        CameraFollow follow = Rig(out _, new CameraFollow.CameraTransform());
        follow.TargetPos = new Vector3(1, 0, 0);
        Frame(follow, 0.02f);
        Near(follow.TargetPos + Offset, follow.transform.position);

        follow.IsTween = true;
        follow.transform.position = follow.TargetPos + Offset + new Vector3(2, 0, 0);
        Frame(follow, 0.02f);
        // With IsTween on, the gap of 2 shrinks by 0.08 in a 0.02 s frame. A 1 s frame would step
        // past the goal, so the rig is expected to land exactly on it.
        Near(follow.TargetPos + Offset + new Vector3(1.92f, 0, 0), follow.transform.position);
        Frame(follow, 1);
        Near(follow.TargetPos + Offset, follow.transform.position);
    }

    [Fact]
    public void NoPresetsLogsTheError()
    {
        CameraFollow follow = Rig(out _);
        TextWriter console = Console.Error;
        var log = new StringWriter();
        // Debug.LogError writes to Console.Error, so that stream is swapped for a StringWriter and
        // restored in finally even if the frame throws.
        Console.SetError(log);
        try
        {
            Frame(follow, 0.02f);
        }
        finally
        {
            Console.SetError(console);
        }
        Assert.Contains("加载的地图未配置有摄像机镜头切换", log.ToString());
    }
}
