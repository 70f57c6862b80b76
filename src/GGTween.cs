/*
 * Animates one property of a GameObject over time along one of four easing curves: world position,
 * local scale, local Euler angles, TextMesh color, Light intensity or color, material color, or
 * AudioSource volume. Each public method destroys any running tween of the same kind on the
 * object, adds a private MonoBehaviour, and calls its Init with the curve taken from m_tweenFuncs
 * at index (int)TweenType. Each component stores a start value and an offset to the end, waits out
 * its delay, then each frame advances a 0..1 progress, eases it and writes start + offset × eased.
 * When the eased value hits exactly 1 it writes the end value, disables itself, runs the optional
 * callback and destroys itself.
 */
using UnityEngine;
using System;

public static class GGTween
{
    /// <summary>
    /// Cubic ease-in that starts slow and finishes fast. For example, 0.5 gives 0.125. Every curve
    /// here maps 0 to 0 and 1 to exactly 1.0f, and the tweens' t == 1.0f completion test depends on
    /// that exact 1.
    /// </summary>
    private static Func<float, float> EaseIn = delegate (float p_percent)
    {
        return p_percent * p_percent * p_percent;
    };

    private static Func<float, float> EaseOut = delegate(float p_percent)
    {
        // Shifting to p-1 runs the cubic over -1..0, and adding 1 lifts the result back into 0..1.
        // For example, 0.5 becomes -0.5, cubes to -0.125 and returns 0.875, while 1 becomes 0 and
        // returns exactly 1.
        p_percent--;
        return p_percent * p_percent * p_percent + 1;
    };

    private static Func<float, float> EaseInOut = delegate(float p_percent)
    {
        // Scales the input to 0..2. The first half is a half-height ease-in and the second half a
        // half-height ease-out raised by 1. For example, 0.25 → 0.5 → 0.0625; 0.75 → 1.5 → -0.5 →
        // (-0.125 + 2) × 0.5 = 0.9375; 1 → 2 → 0 → exactly 1.
        p_percent *= 2.0f;
        if (p_percent < 1.0f)
        {
            return p_percent * p_percent * p_percent * 0.5f;
        }
        p_percent -= 2.0f;
        return (p_percent * p_percent * p_percent + 2.0f) * 0.5f;
    };

    /// <summary>
    /// Identity curve: progress is used unchanged.
    /// </summary>
    private static Func<float, float> Linear = delegate(float p_percent)
    {
        return p_percent;
    };

    /// <summary>
    /// The public methods index this array with (int)TweenType, so the enum value that converts to
    /// 0 selects Linear, 1 EaseIn, 2 EaseOut and 3 EaseInOut; any other value throws
    /// IndexOutOfRangeException. Static field initializers run in textual order, so this array must
    /// stay below the four delegate fields or it would capture nulls.
    /// </summary>
    private static Func<float, float>[] m_tweenFuncs = new Func<float, float>[4] { Linear, EaseIn, EaseOut, EaseInOut };

    /// <summary>
    /// Tweens the world position from p_start to p_end, and the object jumps to p_start at once,
    /// even while p_delay is still counting down. The TweenPos already on the object, if any, is
    /// destroyed first, and its callback never runs.
    /// </summary>
    public static void TransformPosition(GameObject p_go, Vector3 p_start, Vector3 p_end, float p_duration, TweenType p_type, Action p_callBack = null, float p_delay = 0)
    {
        // GetComponent returns a single component; because every entry point removes the old tween
        // before adding one, there is normally at most one of each kind. Destroy is deferred to
        // the end of the frame, so the old and new components are briefly attached together.
        TweenPos s = p_go.GetComponent<TweenPos>();
        if (s != null)
        {
            GameObject.Destroy(s);
        }

        p_go.AddComponent<TweenPos>().Init(p_start, p_end, p_duration, p_delay, m_tweenFuncs[(int)p_type], p_callBack);
    }

    /// <summary>
    /// Works like the overload above but starts from the object's current world position, so
    /// nothing jumps.
    /// </summary>
    public static void TransformPosition(GameObject p_go, Vector3 p_end, float p_duration, TweenType p_type, Action p_callBack = null, float p_delay = 0)
    {
        TweenPos s = p_go.GetComponent<TweenPos>();
        if (s != null)
        {
            GameObject.Destroy(s);
        }

        p_go.AddComponent<TweenPos>().Init(p_end, p_duration, p_delay, m_tweenFuncs[(int)p_type], p_callBack);
    }

    /// <summary>
    /// Works on localScale, so the values are relative to the parent's scale; p_start is applied
    /// immediately.
    /// </summary>
    public static void TransformScale(GameObject p_go, Vector3 p_start, Vector3 p_end, float p_duration, TweenType p_type, Action p_callBack = null, float p_delay = 0)
    {
        TweenScale s = p_go.GetComponent<TweenScale>();
        if (s != null)
        {
            GameObject.Destroy(s);
        }

        p_go.AddComponent<TweenScale>().Init(p_start, p_end, p_duration, p_delay, m_tweenFuncs[(int)p_type], p_callBack);
    }

    /// <summary>
    /// Starts from the current localScale.
    /// </summary>
    public static void TransformScale(GameObject p_go, Vector3 p_end, float p_duration, TweenType p_type, Action p_callBack = null, float p_delay = 0)
    {
        TweenScale s = p_go.GetComponent<TweenScale>();
        if (s != null)
        {
            GameObject.Destroy(s);
        }

        p_go.AddComponent<TweenScale>().Init(p_end, p_duration, p_delay, m_tweenFuncs[(int)p_type], p_callBack);
    }

    /// <summary>
    /// Tweens localEulerAngles. When p_bIsReverse is true the offset is subtracted rather than
    /// added, so the object ends at p_start - (p_end - p_start), not at p_end.
    /// </summary>
    public static void TransformRotation(GameObject p_go, Vector3 p_start, Vector3 p_end, bool p_bIsReverse, float p_duration, TweenType p_type, Action p_callBack = null, float p_delay = 0)
    {
        TweenRot s = p_go.GetComponent<TweenRot>();
        if (s != null)
        {
            GameObject.Destroy(s);
        }

        p_go.AddComponent<TweenRot>().Init(p_start, p_end, p_duration, p_delay, m_tweenFuncs[(int)p_type], p_bIsReverse, p_callBack);
    }

    /// <summary>
    /// Starts from the current localEulerAngles, which read back in the 0..360 range. A negative
    /// target therefore yields a long offset: an angle of -10 reads as 350, and a target of -10
    /// gives an offset of -360, a full turn.
    /// </summary>
    public static void TransformRotation(GameObject p_go, Vector3 p_end, bool p_bIsReverse, float p_duration, TweenType p_type, Action p_callBack = null, float p_delay = 0)
    {
        TweenRot s = p_go.GetComponent<TweenRot>();
        if (s != null)
        {
            GameObject.Destroy(s);
        }

        p_go.AddComponent<TweenRot>().Init(p_end, p_duration, p_delay, m_tweenFuncs[(int)p_type], p_bIsReverse, p_callBack);
    }

    /// <summary>
    /// Tweens TextMesh.color; without a TextMesh on the object the tween logs an error, runs the
    /// callback at once and removes itself.
    /// </summary>
    public static void FontColor(GameObject p_go, Color p_start, Color p_end, float p_duration, TweenType p_type, Action p_callBack = null, float p_delay = 0)
    {
        TweenColorFont s = p_go.GetComponent<TweenColorFont>();
        if (s != null)
        {
            GameObject.Destroy(s);
        }

        p_go.AddComponent<TweenColorFont>().Init(p_start, p_end, p_duration, p_delay, m_tweenFuncs[(int)p_type], p_callBack);
    }

    /// <summary>
    /// Starts from the TextMesh's current color.
    /// </summary>
    public static void FontColor(GameObject p_go, Color p_end, float p_duration, TweenType p_type, Action p_callBack = null, float p_delay = 0)
    {
        TweenColorFont s = p_go.GetComponent<TweenColorFont>();
        if (s != null)
        {
            GameObject.Destroy(s);
        }

        p_go.AddComponent<TweenColorFont>().Init(p_end, p_duration, p_delay, m_tweenFuncs[(int)p_type], p_callBack);
    }

    /// <summary>
    /// Tweens Light.intensity; without a Light the callback runs immediately and no animation
    /// happens.
    /// </summary>
    public static void LightIntensity(GameObject p_go, float p_start, float p_end, float p_duration, TweenType p_type, Action p_callBack = null, float p_delay = 0)
    {
        TweenIntensityLight s = p_go.GetComponent<TweenIntensityLight>();
        if (s != null)
        {
            GameObject.Destroy(s);
        }

        p_go.AddComponent<TweenIntensityLight>().Init(p_start, p_end, p_duration, p_delay, m_tweenFuncs[(int)p_type], p_callBack);
    }

    /// <summary>
    /// Starts from the light's current intensity.
    /// </summary>
    public static void LightIntensity(GameObject p_go, float p_end, float p_duration, TweenType p_type, Action p_callBack = null, float p_delay = 0)
    {
        TweenIntensityLight s = p_go.GetComponent<TweenIntensityLight>();
        if (s != null)
        {
            GameObject.Destroy(s);
        }

        p_go.AddComponent<TweenIntensityLight>().Init(p_end, p_duration, p_delay, m_tweenFuncs[(int)p_type], p_callBack);
    }

    /// <summary>
    /// Tweens Light.color; p_start is applied immediately.
    /// </summary>
    public static void LightColor(GameObject p_go, Color p_start, Color p_end, float p_duration, TweenType p_type, Action p_callBack = null, float p_delay = 0)
    {
        TweenColorLight s = p_go.GetComponent<TweenColorLight>();
        if (s != null)
        {
            GameObject.Destroy(s);
        }

        p_go.AddComponent<TweenColorLight>().Init(p_start, p_end, p_duration, p_delay, m_tweenFuncs[(int)p_type], p_callBack);
    }

    /// <summary>
    /// Starts from the light's current color.
    /// </summary>
    public static void LightColor(GameObject p_go, Color p_end, float p_duration, TweenType p_type, Action p_callBack = null, float p_delay = 0)
    {
        TweenColorLight s = p_go.GetComponent<TweenColorLight>();
        if (s != null)
        {
            GameObject.Destroy(s);
        }

        p_go.AddComponent<TweenColorLight>().Init(p_end, p_duration, p_delay, m_tweenFuncs[(int)p_type], p_callBack);
    }

    /// <summary>
    /// Tweens the color of the object's renderer material; without a renderer the callback runs at
    /// once.
    /// </summary>
    public static void RendererColor(GameObject p_go, Color p_start, Color p_end, float p_duration, TweenType p_type, Action p_callBack = null, float p_delay = 0)
    {
        TweenColorRenderer s = p_go.GetComponent<TweenColorRenderer>();
        if (s != null)
        {
            GameObject.Destroy(s);
        }

        p_go.AddComponent<TweenColorRenderer>().Init(p_start, p_end, p_duration, p_delay, m_tweenFuncs[(int)p_type], p_callBack);
    }

    /// <summary>
    /// Starts from the material's current color.
    /// </summary>
    public static void RendererColor(GameObject p_go, Color p_end, float p_duration, TweenType p_type, Action p_callBack = null, float p_delay = 0)
    {
        TweenColorRenderer s = p_go.GetComponent<TweenColorRenderer>();
        if (s != null)
        {
            GameObject.Destroy(s);
        }

        p_go.AddComponent<TweenColorRenderer>().Init(p_end, p_duration, p_delay, m_tweenFuncs[(int)p_type], p_callBack);
    }

    /// <summary>
    /// Tweens AudioSource.volume. With p_bStop true the source is stopped after the final volume is
    /// written and before the callback runs; for example p_start 1, p_end 0 with p_bStop true fades
    /// out and then stops.
    /// </summary>
    public static void AudioSourceVolume(GameObject p_go, float p_start, float p_end, float p_duration, bool p_bStop, TweenType p_type, Action p_callBack = null, float p_delay = 0)
    {
        TweenVolumeAudioSource s = p_go.GetComponent<TweenVolumeAudioSource>();
        if (s != null)
        {
            GameObject.Destroy(s);
        }

        p_go.AddComponent<TweenVolumeAudioSource>().Init(p_start, p_end, p_duration, p_delay, m_tweenFuncs[(int)p_type], p_bStop, p_callBack);
    }

    /// <summary>
    /// Starts from the source's current volume.
    /// </summary>
    public static void AudioSourceVolume(GameObject p_go, float p_end, float p_duration, bool p_bStop, TweenType p_type, Action p_callBack = null, float p_delay = 0)
    {
        TweenVolumeAudioSource s = p_go.GetComponent<TweenVolumeAudioSource>();
        if (s != null)
        {
            GameObject.Destroy(s);
        }

        p_go.AddComponent<TweenVolumeAudioSource>().Init(p_end, p_duration, p_delay, m_tweenFuncs[(int)p_type], p_bStop, p_callBack);
    }

    /// <summary>
    /// Destroys every tween of all eight kinds on the object and its children without running any
    /// callback, so the animated values stay where the last frame left them.
    /// GetComponentsInChildren without includeInactive skips inactive children, and the components
    /// disappear only at the end of the frame.
    /// </summary>
    public static void RemoveTweens(GameObject p_go)
    {
        foreach (TweenPos tc in p_go.GetComponentsInChildren<TweenPos>())
        {
            GameObject.Destroy(tc);
        }

        foreach (TweenScale tc in p_go.GetComponentsInChildren<TweenScale>())
        {
            GameObject.Destroy(tc);
        }

        foreach (TweenRot tc in p_go.GetComponentsInChildren<TweenRot>())
        {
            GameObject.Destroy(tc);
        }

        foreach (TweenColorFont tc in p_go.GetComponentsInChildren<TweenColorFont>())
        {
            GameObject.Destroy(tc);
        }

        foreach (TweenIntensityLight tc in p_go.GetComponentsInChildren<TweenIntensityLight>())
        {
            GameObject.Destroy(tc);
        }

        foreach (TweenColorLight tc in p_go.GetComponentsInChildren<TweenColorLight>())
        {
            GameObject.Destroy(tc);
        }

        foreach (TweenColorRenderer tc in p_go.GetComponentsInChildren<TweenColorRenderer>())
        {
            GameObject.Destroy(tc);
        }

        foreach (TweenVolumeAudioSource tc in p_go.GetComponentsInChildren<TweenVolumeAudioSource>())
        {
            GameObject.Destroy(tc);
        }
    }

    /// <summary>
    /// Moves Transform.position in a straight line from m_start by m_dir scaled by the eased
    /// progress, then removes itself.
    /// </summary>
    private class TweenPos : MonoBehaviour
    {
        /// <summary>
        /// Set only in Init; Update relies on Init having filled every field first.
        /// </summary>
        private Transform m_t;

        private float m_duration;

        /// <summary>
        /// Linear progress before easing, accumulated from deltaTime / m_duration and clamped to
        /// 0..1.
        /// </summary>
        private float m_Timer;

        /// <summary>
        /// Seconds left before progress starts; counted down in Update.
        /// </summary>
        private float m_delay;

        private Action m_callBack;

        private Func<float, float> m_tweenFunc;

        private Vector3 m_start = Vector3.zero;

        /// <summary>
        /// Offset p_end - m_start, so the end value is m_start + m_dir.
        /// </summary>
        private Vector3 m_dir = Vector3.zero;

        /// <summary>
        /// Writes p_start to the transform right away, so the object sits at the start during the
        /// delay.
        /// </summary>
        public void Init(Vector3 p_start, Vector3 p_end, float p_duration, float p_delay, Func<float, float> p_tweenFunc, Action p_callBack)
        {
            m_t = transform;

            m_callBack = p_callBack;

            if (m_t == null)
            {
                Debug.LogError("No Transform component found! Must have Transform!");

                if (m_callBack != null)
                {
                    m_callBack();
                }

                GameObject.Destroy(this);
                return;
            }

            m_start = p_start;

            m_delay = p_delay;

            m_duration = p_duration;

            m_dir = p_end - m_start;

            m_tweenFunc = p_tweenFunc;

            m_t.position = m_start;
        }

        /// <summary>
        /// The start is the current position, so the write at the end leaves the object where it
        /// is.
        /// </summary>
        public void Init(Vector3 p_end, float p_duration, float p_delay, Func<float, float> p_tweenFunc, Action p_callBack)
        {
            m_t = transform;

            m_callBack = p_callBack;

            if (m_t == null)
            {
                Debug.LogError("No Transform component found! Must have Transform!");

                if (m_callBack != null)
                {
                    m_callBack();
                }

                GameObject.Destroy(this);
                return;
            }

            m_start = m_t.position;

            m_delay = p_delay;

            m_duration = p_duration;

            m_dir = p_end - m_start;

            m_tweenFunc = p_tweenFunc;

            m_t.position = m_start;
        }

        /// <summary>
        /// Delay and progress both use Time.deltaTime, so a tween pauses while Time.timeScale is 0.
        /// </summary>
        private void Update()
        {
            // The frame that brings m_delay to zero or below does not advance progress, and the
            // overshoot is discarded. Example: a delay of 0.1 with 0.016 s frames counts down for
            // 7 frames (0.1 - 0.112 = -0.012), and movement starts on the 8th.
            if (m_delay > 0)
            {
                m_delay -= Time.deltaTime;
                return;
            }

            // Example: a 2 s duration at 0.5 s per frame adds 0.25 each frame and reaches 1 on the
            // fourth. A duration of 0 with a positive deltaTime gives +Infinity, which the clamp
            // turns into 1, so the tween finishes on its first active frame.
            m_Timer += Time.deltaTime / m_duration;

            // The clamp makes the last progress exactly 1.0, which each curve turns into exactly
            // 1.0f, so the equality test below is reached.
            m_Timer = Mathf.Clamp(m_Timer, 0.0f, 1.0f);

            float t = m_tweenFunc(m_Timer);

            // None of the four curves leaves 0..1 for inputs in 0..1, so every axis stays between
            // its start and end values without overshoot.
            m_t.position = m_start + m_dir * t;

            // Writes the exact end value, then disables the component so Update stops even though
            // Destroy is deferred, runs the callback and destroys itself. A callback that starts a
            // new tween of the same kind on this object finds this component, destroys it and adds
            // a fresh one.
            if (t == 1.0f)
            {
                m_t.position = m_start + m_dir;

                this.enabled = false;

                if (m_callBack != null)
                {
                    m_callBack();
                }

                GameObject.Destroy(this);
            }
        }
    }

    /// <summary>
    /// Same delay, timing and completion logic as TweenPos, applied to Transform.localScale.
    /// </summary>
    private class TweenScale : MonoBehaviour
    {
        private Transform m_t;

        private float m_duration;

        private float m_Timer;

        private float m_delay;

        private Action m_callBack;

        private Func<float, float> m_tweenFunc;

        private Vector3 m_start = Vector3.zero;

        /// <summary>
        /// Per-axis scale offset p_end - m_start.
        /// </summary>
        private Vector3 m_dir = Vector3.zero;

        /// <summary>
        /// Applies p_start to localScale at once, before any delay.
        /// </summary>
        public void Init(Vector3 p_start, Vector3 p_end, float p_duration, float p_delay, Func<float, float> p_tweenFunc, Action p_callBack)
        {
            m_t = transform;

            m_callBack = p_callBack;

            if (m_t == null)
            {
                Debug.LogError("No Transform component found! Must have Transform!");

                if (m_callBack != null)
                {
                    m_callBack();
                }

                GameObject.Destroy(this);
                return;
            }

            m_start = p_start;

            m_delay = p_delay;

            m_duration = p_duration;

            m_dir = p_end - m_start;

            m_tweenFunc = p_tweenFunc;

            m_t.localScale = m_start;
        }

        /// <summary>
        /// Reads the current localScale as the start value.
        /// </summary>
        public void Init(Vector3 p_end, float p_duration, float p_delay, Func<float, float> p_tweenFunc, Action p_callBack)
        {
            m_t = transform;

            m_callBack = p_callBack;

            if (m_t == null)
            {
                Debug.LogError("No Transform component found! Must have Transform!");

                if (m_callBack != null)
                {
                    m_callBack();
                }

                GameObject.Destroy(this);
                return;
            }

            m_start = m_t.localScale;

            m_delay = p_delay;

            m_duration = p_duration;

            m_dir = p_end - m_start;

            m_tweenFunc = p_tweenFunc;

            m_t.localScale = m_start;
        }

        private void Update()
        {
            if (m_delay > 0)
            {
                m_delay -= Time.deltaTime;
                return;
            }

            m_Timer += Time.deltaTime / m_duration;

            m_Timer = Mathf.Clamp(m_Timer, 0.0f, 1.0f);

            float t = m_tweenFunc(m_Timer);

            // Each scale axis moves independently along m_start + m_dir × eased progress.
            m_t.localScale = m_start + m_dir * t;

            if (t == 1.0f)
            {
                m_t.localScale = m_start + m_dir;

                this.enabled = false;

                if (m_callBack != null)
                {
                    m_callBack();
                }

                GameObject.Destroy(this);
            }
        }
    }

    /// <summary>
    /// Animates Euler angles linearly per axis. p_bIsReverse negates the offset.
    /// </summary>
    private class TweenRot : MonoBehaviour
    {
        private Transform m_t;

        private float m_duration;

        private float m_Timer;

        private float m_delay;

        private Action m_callBack;

        private Func<float, float> m_tweenFunc;

        private Vector3 m_start = Vector3.zero;

        private Vector3 m_dir = Vector3.zero;

        /// <summary>
        /// Either 1 or -1; it multiplies the offset in Update.
        /// </summary>
        private int m_reverse = 1;

        public void Init(Vector3 p_start, Vector3 p_end, float p_duration, float p_delay, Func<float, float> p_tweenFunc, bool p_bIsReverse, Action p_callBack)
        {
            m_t = transform;

            m_callBack = p_callBack;

            if (m_t == null)
            {
                Debug.LogError("No Transform component found! Must have Transform!");

                if (m_callBack != null)
                {
                    m_callBack();
                }

                GameObject.Destroy(this);
                return;
            }

            m_start = p_start;

            m_delay = p_delay;

            m_duration = p_duration;

            m_dir = p_end - m_start;

            m_tweenFunc = p_tweenFunc;

            // Example: start (0,0,0), end (0,90,0) with p_bIsReverse gives m_dir (0,90,0) and
            // m_reverse -1, so the rotation ends at (0,-90,0).
            m_reverse = (p_bIsReverse) ? -1 : 1;

            m_t.localEulerAngles = m_start;
        }

        public void Init(Vector3 p_end, float p_duration, float p_delay, Func<float, float> p_tweenFunc, bool p_bIsReverse, Action p_callBack)
        {
            m_t = transform;

            m_callBack = p_callBack;

            if (m_t == null)
            {
                Debug.LogError("No Transform component found! Must have Transform!");

                if (m_callBack != null)
                {
                    m_callBack();
                }

                GameObject.Destroy(this);
                return;
            }

            // Reads the current localEulerAngles, which come back in 0..360, so the offset is
            // measured from that normalized value.
            m_start = m_t.localEulerAngles;

            m_delay = p_delay;

            m_duration = p_duration;

            m_dir = p_end - m_start;

            m_tweenFunc = p_tweenFunc;

            m_reverse = (p_bIsReverse) ? -1 : 1;

            m_t.localEulerAngles = m_start;
        }

        private void Update()
        {
            if (m_delay > 0)
            {
                m_delay -= Time.deltaTime;
                return;
            }

            m_Timer += Time.deltaTime / m_duration;

            m_Timer = Mathf.Clamp(m_Timer, 0.0f, 1.0f);

            float t = m_tweenFunc(m_Timer);

            // Each Euler axis is interpolated on its own with no wrap at 360. Example: start
            // (0,350,0), end (0,10,0) gives m_dir (0,-340,0), so the object turns 340 degrees back
            // rather than 20 forward. m_reverse flips the sign of the offset.
            m_t.localEulerAngles = m_start + m_dir * t * m_reverse;

            if (t == 1.0f)
            {
                // Writes the exact final angles, which equal m_start - m_dir when reversed rather
                // than p_end.
                m_t.localEulerAngles = m_start + m_dir * m_reverse;

                this.enabled = false;
                if (m_callBack != null)
                {
                    m_callBack();
                }

                GameObject.Destroy(this);
            }
        }
    }

    /// <summary>
    /// Tweens TextMesh.color channel by channel, alpha included.
    /// </summary>
    private class TweenColorFont : MonoBehaviour
    {
        private TextMesh m_tm;

        private Color m_start;

        /// <summary>
        /// Per-channel offset from the start color to the end color; it may hold negative channels.
        /// </summary>
        private Color m_diff;

        private float m_duration;

        private float m_Timer;

        private float m_delay;

        private Action m_callBack;

        private Func<float, float> m_tweenFunc;

        public void Init(Color p_start, Color p_end, float p_duration, float p_delay, Func<float, float> p_tweenFunc, Action p_callBack)
        {
            m_tm = GetComponent<TextMesh>();

            m_callBack = p_callBack;

            // With no TextMesh the callback still runs, as if the tween had finished, and the
            // component removes itself before any Update.
            if (m_tm == null)
            {
                Debug.LogError("No TextMesh component found! Must have TextMesh!");

                if (m_callBack != null)
                {
                    m_callBack();
                }

                GameObject.Destroy(this);
                return;
            }

            m_start = p_start;

            m_delay = p_delay;

            m_duration = p_duration;

            // Color subtraction works per channel and can go negative. Example: white (1,1,1,1) to
            // clear white (1,1,1,0) gives (0,0,0,-1), so at eased 0.5 the alpha is 0.5.
            m_diff = p_end - m_start;

            m_tweenFunc = p_tweenFunc;

            m_tm.color = m_start;
        }

        public void Init(Color p_end, float p_duration, float p_delay, Func<float, float> p_tweenFunc, Action p_callBack)
        {
            m_tm = GetComponent<TextMesh>();

            m_callBack = p_callBack;

            if (m_tm == null)
            {
                Debug.LogError("No TextMesh component found! Must have TextMesh!");

                if (m_callBack != null)
                {
                    m_callBack();
                }

                GameObject.Destroy(this);
                return;
            }

            // Reads the TextMesh's current color as the start.
            m_start = m_tm.color;

            m_delay = p_delay;

            m_duration = p_duration;

            m_diff = p_end - m_start;

            m_tweenFunc = p_tweenFunc;

            m_tm.color = m_start;
        }

        private void Update()
        {
            if (m_delay > 0)
            {
                m_delay -= Time.deltaTime;
                return;
            }

            m_Timer += Time.deltaTime / m_duration;

            m_Timer = Mathf.Clamp(m_Timer, 0.0f, 1.0f);

            float t = m_tweenFunc(m_Timer);

            // Scales all four channels by the same eased value.
            m_tm.color = m_start + t * m_diff;

            if (t == 1.0f)
            {
                m_tm.color = m_start + m_diff;

                this.enabled = false;
                if (m_callBack != null)
                {
                    m_callBack();
                }

                GameObject.Destroy(this);
            }
        }
    }

    /// <summary>
    /// Tweens Light.intensity as a single float along start + offset × eased.
    /// </summary>
    private class TweenIntensityLight : MonoBehaviour
    {
        private Light m_light;

        private float m_start;

        private float m_diff;

        private float m_Timer;

        private float m_delay;

        private float m_duration;

        private Action m_callBack;

        private Func<float, float> m_tweenFunc;

        public void Init(float p_start, float p_end, float p_duration, float p_delay, Func<float, float> p_tweenFunc, Action p_callBack)
        {
            // The light shortcut returns the Light on this object, or null when there is none.
            m_light = light;

            m_callBack = p_callBack;

            if (m_light == null)
            {
                Debug.LogError("No Light component found! Must have Light!");

                if (m_callBack != null)
                {
                    m_callBack();
                }

                GameObject.Destroy(this);
                return;
            }

            m_start = p_start;

            m_delay = p_delay;

            m_duration = p_duration;

            m_diff = p_end - m_start;

            m_tweenFunc = p_tweenFunc;

            m_light.intensity = m_start;
        }

        public void Init(float p_end, float p_duration, float p_delay, Func<float, float> p_tweenFunc, Action p_callBack)
        {
            m_light = light;

            m_callBack = p_callBack;

            if (m_light == null)
            {
                Debug.LogError("No Light component found! Must have Light!");

                if (m_callBack != null)
                {
                    m_callBack();
                }

                GameObject.Destroy(this);
                return;
            }

            m_start = m_light.intensity;

            m_delay = p_delay;

            m_duration = p_duration;

            // Equals p_end - m_start, since m_start was just read from the same intensity.
            m_diff = p_end - m_light.intensity;

            m_tweenFunc = p_tweenFunc;

            m_light.intensity = m_start;
        }

        private void Update()
        {
            if (m_delay > 0)
            {
                m_delay -= Time.deltaTime;
                return;
            }

            m_Timer += Time.deltaTime / m_duration;

            m_Timer = Mathf.Clamp(m_Timer, 0.0f, 1.0f);

            float t = m_tweenFunc(m_Timer);

            // Example: start 0, end 2, EaseOut at progress 0.5 gives 0.875 and an intensity of
            // 1.75.
            m_light.intensity = m_start + m_diff * t;

            if (t == 1.0f)
            {
                m_light.intensity = m_start + m_diff;

                this.enabled = false;
                if (m_callBack != null)
                {
                    m_callBack();
                }

                GameObject.Destroy(this);
            }
        }
    }

    /// <summary>
    /// Tweens Light.color using the same per-channel arithmetic as TweenColorFont.
    /// </summary>
    private class TweenColorLight : MonoBehaviour
    {
        private Light m_light;

        private Color m_start;

        private Color m_diff;

        private float m_Timer;

        private float m_delay;

        private float m_duration;

        private Action m_callBack;

        private Func<float, float> m_tweenFunc;

        public void Init(Color p_start, Color p_end, float p_duration, float p_delay, Func<float, float> p_tweenFunc, Action p_callBack)
        {
            m_light = light;

            m_callBack = p_callBack;

            if (m_light == null)
            {
                Debug.LogError("No Light component found! Must have Light!");

                if (m_callBack != null)
                {
                    m_callBack();
                }

                GameObject.Destroy(this);
                return;
            }

            m_start = p_start;

            m_delay = p_delay;

            m_duration = p_duration;

            // Per-channel offset including alpha.
            m_diff = p_end - p_start;

            m_tweenFunc = p_tweenFunc;

            m_light.color = m_start;
        }

        public void Init(Color p_end, float p_duration, float p_delay, Func<float, float> p_tweenFunc, Action p_callBack)
        {
            m_light = light;

            m_callBack = p_callBack;

            if (m_light == null)
            {
                Debug.LogError("No Light component found! Must have Light!");

                if (m_callBack != null)
                {
                    m_callBack();
                }

                GameObject.Destroy(this);
                return;
            }

            // Reads the light's current color as the start.
            m_start = m_light.color;

            m_delay = p_delay;

            m_duration = p_duration;

            m_diff = p_end - m_start;

            m_tweenFunc = p_tweenFunc;

            m_light.color = m_start;
        }

        private void Update()
        {
            if (m_delay > 0)
            {
                m_delay -= Time.deltaTime;
                return;
            }

            m_Timer += Time.deltaTime / m_duration;

            m_Timer = Mathf.Clamp(m_Timer, 0.0f, 1.0f);

            float t = m_tweenFunc(m_Timer);

            m_light.color = m_start + m_diff * t;

            if (t == 1.0f)
            {
                m_light.color = m_start + m_diff;

                this.enabled = false;
                if (m_callBack != null)
                {
                    m_callBack();
                }

                GameObject.Destroy(this);
            }
        }
    }

    /// <summary>
    /// Holds the renderer's Material, not the renderer, and tweens its color.
    /// </summary>
    private class TweenColorRenderer : MonoBehaviour
    {
        private Material m_renderer;

        private Color m_start;

        private Color m_diff;

        private float m_Timer;

        private float m_delay;

        private float m_duration;

        private Action m_callBack;

        private Func<float, float> m_tweenFunc;

        public void Init(Color p_start, Color p_end, float p_duration, float p_delay, Func<float, float> p_tweenFunc, Action p_callBack)
        {
            // Reading Renderer.material gives this renderer its own material instance, so other
            // objects that share the material are unaffected; without a renderer the field stays
            // null and the error branch runs.
            m_renderer = (gameObject.renderer != null) ? gameObject.renderer.material : null;
            
            m_callBack = p_callBack;

            if (m_renderer == null)
            {
                Debug.LogError("No Material component found! Must have Material!");

                if (m_callBack != null)
                {
                    m_callBack();
                }

                GameObject.Destroy(this);
                return;
            } 

            m_start = p_start;

            m_delay = p_delay;

            m_duration = p_duration;

            m_diff = p_end - p_start;

            m_tweenFunc = p_tweenFunc;

            m_renderer.color = m_start;
        }

        public void Init(Color p_end, float p_duration, float p_delay, Func<float, float> p_tweenFunc, Action p_callBack)
        {
            m_renderer = (gameObject.renderer != null) ? gameObject.renderer.material : null;
            
            m_callBack = p_callBack;

            if (m_renderer == null)
            {
                Debug.LogError("No Material component found! Must have Material!");

                if (m_callBack != null)
                {
                    m_callBack();
                }

                GameObject.Destroy(this);
                return;
            }

            // Reads the material's current color as the start.
            m_start = m_renderer.color;

            m_delay = p_delay;

            m_duration = p_duration;

            m_diff = p_end - m_start;

            m_tweenFunc = p_tweenFunc;

            m_renderer.color = m_start;
        }

        private void Update()
        {
            if (m_delay > 0)
            {
                m_delay -= Time.deltaTime;
                return;
            }

            m_Timer += Time.deltaTime / m_duration;

            m_Timer = Mathf.Clamp(m_Timer, 0.0f, 1.0f);

            float t = m_tweenFunc(m_Timer);

            // Material.color sets the shader's main color property, so shaders without that
            // property show no change.
            m_renderer.color = m_start + m_diff * t;

            if (t == 1.0f)
            {
                m_renderer.color = m_start + m_diff;

                this.enabled = false;
                if (m_callBack != null)
                {
                    m_callBack();
                }

                GameObject.Destroy(this);
            }
        }
    }

    /// <summary>
    /// Tweens AudioSource.volume and can stop the source when the tween ends.
    /// </summary>
    private class TweenVolumeAudioSource : MonoBehaviour
    {
        private AudioSource m_as;

        private float m_start;

        private float m_diff;

        private float m_Timer;

        private float m_delay;

        private float m_duration;

        private Action m_callBack;

        /// <summary>
        /// When true, the source is stopped on completion.
        /// </summary>
        private bool m_bStop;

        private Func<float, float> m_tweenFunc;

        public void Init(float p_start, float p_end, float p_duration, float p_delay, Func<float, float> p_tweenFunc, bool p_bStop, Action p_callBack)
        {
            // The audio shortcut returns this object's AudioSource, or null when there is none.
            m_as = audio;

            m_callBack = p_callBack;

            if (m_as == null)
            {
                Debug.LogError("No AudioSource component found! Must have AudioSource!");

                if (m_callBack != null)
                {
                    m_callBack();
                }

                GameObject.Destroy(this);
                return;
            }

            m_start = p_start;

            m_delay = p_delay;

            m_duration = p_duration;

            m_diff = p_end - p_start;

            m_tweenFunc = p_tweenFunc;

            m_as.volume = m_start;

            // Stored last; only the completion branch of Update reads it.
            m_bStop = p_bStop;
        }

        public void Init(float p_end, float p_duration, float p_delay, Func<float, float> p_tweenFunc, bool p_bStop, Action p_callBack)
        {
            m_as = audio;

            m_callBack = p_callBack;

            if (m_as == null)
            {
                Debug.LogError("No AudioSource component found! Must have AudioSource!");

                if (m_callBack != null)
                {
                    m_callBack();
                }

                GameObject.Destroy(this);
                return;
            }

            // Reads the current volume as the start, so the fade begins without a jump.
            m_start = m_as.volume;

            m_delay = p_delay;

            m_duration = p_duration;

            m_diff = p_end - m_start;

            m_tweenFunc = p_tweenFunc;

            m_as.volume = m_start;

            m_bStop = p_bStop;
        }

        private void Update()
        {
            if (m_delay > 0)
            {
                m_delay -= Time.deltaTime;
                return;
            }

            m_Timer += Time.deltaTime / m_duration;

            m_Timer = Mathf.Clamp(m_Timer, 0.0f, 1.0f);

            float t = m_tweenFunc(m_Timer);

            m_as.volume = m_start + m_diff * t;

            if (t == 1.0f)
            {
                m_as.volume = m_start + m_diff;

                // Stop runs after the final volume is written and before the callback, so a fade
                // to 0 ends silent and stopped before the callback sees it.
                if (m_bStop)
                {
                    m_as.Stop();
                }

                this.enabled = false;
                if (m_callBack != null)
                {
                    m_callBack();
                }

                GameObject.Destroy(this);
            }
        }
    }
}
