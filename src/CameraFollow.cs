/*
 * Keeps a camera rig at an offset from a followed transform or point, and blends it between preset
 * camera transforms over time. An internal active copy moves toward the selected preset each
 * LateUpdate, and SyncRotation and SyncFieldOfView push that state, plus the extra rotation and
 * field of view, onto the rig's rotation and child Camera. SyncRotation also recomputes the world
 * offset that FollowPosition adds to the followed position, so a preset change reaches the rig's
 * position only after it runs. Scene changes clear the extras, and DOTween setters can animate
 * them.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Allows an object to be followed by the camera.
/// </summary>
[ExecuteInEditMode]
public sealed class CameraFollow : MonoBehaviour
{
    #region Exposed In Inspector

    [SerializeField]
    [Tooltip("The camera target")]
    private Transform target = null;

    [SerializeField]
    [Tooltip("The audio listener")]
    AudioListener audioListener = null;

    [SerializeField]
    [Tooltip("The camera follow transforms.")]
    private CameraTransform[] transforms;

    [SerializeField]
    [Tooltip("The camera follow transforms index.")]
    private int transformIndex = 0;

    [SerializeField]
    [Tooltip("Addition rotation.")]
    private float rotation = 0;

    [SerializeField]
    [Tooltip("Addition fov.")]
    private float fieldOfView = 0;

    [SerializeField]
    [Tooltip("The elastic curve from the target.")]
    AnimationCurve elastic = AnimationCurve.Linear(0.0f, 0.0f, 1.0f, 1.0f);

    /// <summary>
    /// Assigning a different target resyncs rotation and world offset; assigning the same one does
    /// nothing.
    /// </summary>
    public Transform Target
    {
        get => target;
        set
        {
            if (target != value)
            {
                target = value;
                SyncRotation();
            }
        }
    }

    /// <summary>
    /// Fallback follow point used only while target is null; Vector3.zero counts as "no point", so
    /// a point exactly at the origin is never followed.
    /// </summary>
    private Vector3 targetPos = Vector3.zero;

    public Vector3 TargetPos
    {
        get => targetPos;
        set => targetPos = value;
    }

    /// <summary>
    /// When true, FollowPosition eases toward the goal through the elastic curve instead of
    /// snapping to it.
    /// </summary>
    private bool isTween = false;

    public bool IsTween
    {
        get => isTween;
        set => isTween = value;
    }

    public int CameraTransformCount => transforms.Length;

    public CameraTransform[] CameraTransforms => transforms;

    /// <summary>
    /// The rotation from the camera to the target.
    /// </summary>
    public float Rotation
    {
        get => rotation;
        set
        {
            if (rotation != value)
            {
                rotation = value;
                SyncRotation();
            }
        }
    }

    /// <summary>
    /// The field of view from the camera to the target.
    /// </summary>
    public float FieldOfView
    {
        get => fieldOfView;
        set
        {
            if (fieldOfView != value)
            {
                fieldOfView = value;
                SyncFieldOfView();
            }
        }
    }

    /// <summary>
    /// The tween writes the field directly, skipping the Rotation setter's equality check, and
    /// resyncs on every step.
    /// </summary>
    public Tweener DoRotation(float endValue, float duration)
    {
        return DOTween.To(() => rotation, v =>
        {
            rotation = v;
            SyncRotation();
        }, endValue, duration);
    }

    public Tweener DOFieldOfView(float endValue, float duration)
    {
        return DOTween.To(() => fieldOfView, v =>
        {
            fieldOfView = v;

            SyncFieldOfView();
        }, endValue, duration);
    }

    #endregion

    #region Private Fields

    /// <summary>
    /// Working state blended toward the selected preset; it holds CameraTransform defaults until
    /// SyncImmediate copies a preset or a blend reaches one.
    /// </summary>
    private CameraTransform activeTransform = new CameraTransform();

    private float overrideLerpSpeed = 0;

    private Vector3 offsetWorld;
    /// <summary>
    /// Blend progress: reset to 0 on a preset switch, advanced in LateUpdate, and blending stops
    /// once it reaches 1.
    /// </summary>
    private float activeLerp;

    #endregion

    #region Public

    public int GetCameraTransformIndex()
    {
        return transformIndex;
    }

    /// <summary>
    /// Override the lerp speed from camera transform.
    /// </summary>
    /// <param name="overrideSpeed">切换到目标镜头的过度速度</param>
    public void SetOverrideLerpSpeed(float overrideSpeed)
    {
        // A positive value replaces the preset's LerpSpeed for the current blend only; LateUpdate
        // clears it when the blend completes.
        overrideLerpSpeed = overrideSpeed;
    }

    public void SetCameraTransform(int index)
    {
        // Out-of-range indices are ignored. The syncs below apply the current active state; the
        // new preset is reached gradually by LateUpdate.
        if (index >= 0 && index < transforms.Length)
        {
            transformIndex = index;
            activeLerp = 0;
            SyncRotation();
            SyncFieldOfView();
        }
    }

    public void SetCameraTransformByName(string name)
    {
        // The first preset with a matching name wins; no match leaves everything unchanged.
        for (int i = 0; i < transforms.Length; ++i)
        {
            var cameraTransform = transforms[i];
            if (cameraTransform.Name == name)
            {
                transformIndex = i;
                activeLerp = 0;
                SyncRotation();
                SyncFieldOfView();
                break;
            }
        }
    }

    /// <summary>
    /// Set the transform to camera's position and rotation.
    /// </summary>
    public void SyncImmediate()
    {
        // Does nothing without a target, even when targetPos is being followed.
        if (target == null) return;
        activeLerp = 1;
        // Copying the preset whole makes the rig jump straight to it instead of blending.
        CameraTransform t = transforms[transformIndex];
        activeTransform.SetData(t);
        SyncRotation();
        transform.position = target.position + offsetWorld;
        SyncFieldOfView();
    }

    public void SyncRotation()
    {
        // Yaws the preset offset about the Y axis, e.g. Quaternion.Euler(0, 90, 0) turns (1, 0, 0)
        // into (0, 0, -1).
        offsetWorld = Quaternion.Euler(0, activeTransform.Rotation + rotation, 0) * activeTransform.Offset;

        Quaternion tarRot = transform.rotation;
        // Looks along -offsetWorld, toward the target, then replaces the pitch with the preset's,
        // so the vertical angle comes from Pitch rather than from the offset's height.
        tarRot.SetLookRotation(-offsetWorld, Vector3.up);
        Vector3 euler = tarRot.eulerAngles;
        euler.x = activeTransform.Pitch;
        tarRot.eulerAngles = euler;
        transform.rotation = tarRot;
    }

    public void SyncFieldOfView()
    {
        // Searches this object and its children on every call; without a Camera the call is a
        // no-op.
        var cam = GetComponentInChildren<Camera>();
        if (null != cam)
            cam.fieldOfView = activeTransform.FieldOfView + fieldOfView;
    }

    #endregion

    #region MonoBehaviour functions

    void Awake()
    {
        SyncRotation();
        SyncFieldOfView();

        // Paired with the unsubscribe in OnDestroy so a destroyed rig is no longer called on scene
        // changes.
        SceneManager.activeSceneChanged += OnChangeScene;
    }

    void OnDestroy()
    {
        SceneManager.activeSceneChanged -= OnChangeScene;
    }

    void OnChangeScene(Scene from, Scene to)
    {
        // Clears only the extra rotation and zoom, and resyncs the view. The preset values stay as
        // they are.
        rotation = 0;
        fieldOfView = 0;
        SyncRotation();
        SyncFieldOfView();
    }

    void LateUpdate()
    {
        // A target takes priority over targetPos.
        if (target != null)
        {
            FollowPosition(target.position);
        }
        else if (!targetPos.Equals(Vector3.zero))
        {
            FollowPosition(targetPos);
        }

        // Position following above still runs; only preset blending is skipped when no presets are
        // set.
        if (transforms == null)
        {
            Debug.LogError("加载的地图未配置有摄像机镜头切换");
            return;
        }

        if (transformIndex >= 0 && transformIndex < transforms.Length)
        {
            if (activeLerp < 1)
            {
                // With LerpSpeed 1 and deltaTime 0.02, activeLerp goes 0.02, 0.04 and so on.
                // LerpData blends from the current active state each frame, so every frame covers
                // that fraction of the remaining gap, and at 1 it lands exactly on the preset.
                float speed = overrideLerpSpeed > 0 ? overrideLerpSpeed : transforms[transformIndex].LerpSpeed;
                activeLerp += Time.deltaTime * speed;
                if (activeLerp >= 1)
                {
                    overrideLerpSpeed = 0;
                }
                var targetCameraTransform = transforms[transformIndex];
                activeTransform.LerpData(targetCameraTransform, activeLerp);

                SyncRotation();
                SyncFieldOfView();
            }
        }

        // The listener follows the target's position, not the camera's.
        if (target != null && audioListener != null)
            audioListener.transform.position = target.position;
    }

    void FollowPosition(Vector3 position)
    {
        if (!IsTween)
        {
            transform.position = position + offsetWorld;
        }
        else
        {
            Vector3 tar = position + offsetWorld;
            Vector3 dir = tar - transform.position;
            float dis = dir.magnitude;
            // With the default linear curve, a distance of 0.5 and deltaTime 0.02, the step is 0.5
            // × 0.5 × 0.02 = 0.005.
            float elasticDis = elastic.Evaluate(dis) * dis * Time.deltaTime;
            // Snapping when the step would reach or pass the goal avoids overshoot; it also covers
            // distance 0, where the division below would fail.
            if (elasticDis >= dis)
            {
                transform.position = position + offsetWorld;
            }
            else
            {
                transform.position += elasticDis * dir / dis;
            }
        }
    }

    /// <summary>
    /// Preset data. Name is used by SetCameraTransformByName, and LerpSpeed is read only from the
    /// presets, never from the active copy.
    /// </summary>
    [Serializable]
    public class CameraTransform
    {
        [SerializeField]
        [Tooltip("The name of the camera")]
        private string name = null;

        /// <summary>
        /// The rotation vector from camera to the target.
        /// </summary>
        [SerializeField]
        [Tooltip("The rotation from camera to target.")]
        float rotation = 0;

        [SerializeField]
        [Tooltip("The fieldOfView of the camera")]
        private float fieldOfView = 40f;

        /// <summary>
        /// The position vector from camera to the target.
        /// </summary>
        [SerializeField]
        [Tooltip("The offset from camera to target.")]
        Vector3 offset = new Vector3(6.67f, 8.8f, 5.6f);

        [SerializeField]
        [Tooltip("The pitch of the camera.")]
        private float pitch = 40f;

        [SerializeField]
        [Tooltip("The lerp speed to this camera transform.")]
        private float lerpSpeed = 1.0f;

        public string Name
        {
            get => name;
            set => name = value;
        }

        public float FieldOfView
        {
            get => fieldOfView;
            set => fieldOfView = value;
        }

        public Vector3 Offset
        {
            get => offset;
            set => offset = value;
        }

        public float Rotation { get => rotation; set => rotation = value; }
        public float Pitch { get => pitch; set => pitch = value; }
        public float LerpSpeed { get => lerpSpeed; set => lerpSpeed = value; }

        /// <summary>
        /// Copies everything except name and lerpSpeed.
        /// </summary>
        public void SetData(CameraTransform other)
        {
            fieldOfView = other.fieldOfView;
            offset = other.offset;
            rotation = other.rotation;
            pitch = other.pitch;
        }

        /// <summary>
        /// Moves each field a fraction k of the way toward other; Mathf.Lerp and Vector3.Lerp clamp
        /// k to the range 0 to 1.
        /// </summary>
        public void LerpData(CameraTransform other, float k)
        {
            fieldOfView = Mathf.Lerp(fieldOfView, other.fieldOfView, k);
            offset = Vector3.Lerp(offset, other.offset, k);
            rotation = Mathf.Lerp(rotation, other.rotation, k);
            pitch = Mathf.Lerp(pitch, other.pitch, k);
        }
    }

    #endregion
}
