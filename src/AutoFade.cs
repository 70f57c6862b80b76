/*
 * Singleton<AutoFade>.I supplies the one fader, and FadeInOut only arms its fields. Update raises
 * m_alpha by deltaTime / m_fadeOut until it reaches 1, runs the action once, then lowers it by
 * deltaTime / m_fadeIn. OnGUI stretches a 1 x 1 texture over the screen in m_color at that alpha.
 */
using System;
using UnityEngine;

/// <summary>
/// Full-screen fade that outlives level loads: fades to a colour, runs an action at full colour,
/// then fades back. A call while a fade runs is ignored.
/// </summary>
public class AutoFade : MonoBehaviour
{
    private Texture2D m_tex;
    private Color m_color;
    private float m_fadeOut;
    private float m_fadeIn;
    private float m_alpha;
    private bool m_bIsFading;
    private bool m_bIsFadingIn;
    private Action m_action;

    public static void FadeInOut(float p_fadeOut, float p_fadeIn, Color p_color, Action p_action)
    {
        AutoFade fade = Singleton<AutoFade>.I;
        if (fade.m_bIsFading)
        {
            return;
        }

        // Keeping the object across loads lets a LoadLevel action run at full colour without
        // ending the fade before it fades back.
        DontDestroyOnLoad(fade.gameObject);
        fade.m_fadeOut = p_fadeOut;
        fade.m_fadeIn = p_fadeIn;
        fade.m_color = p_color;
        fade.m_action = p_action;
        fade.m_alpha = 0f;
        fade.m_bIsFadingIn = false;
        fade.m_bIsFading = true;
    }

    public static void LoadLevel(int p_level, float p_fadeOut, float p_fadeIn, Color p_color)
    {
        FadeInOut(p_fadeOut, p_fadeIn, p_color, () => { Application.LoadLevel(p_level); });
    }

    private void Start()
    {
        m_tex = new Texture2D(1, 1);
    }

    private void Update()
    {
        if (!m_bIsFading)
        {
            return;
        }

        if (!m_bIsFadingIn)
        {
            // The clamp lets alpha land on exactly 1, which the equality check needs. With
            // m_fadeOut 0.5 and 1/60-s frames that takes about 30 frames.
            m_alpha = Mathf.Clamp(m_alpha + Time.deltaTime / m_fadeOut, 0f, 1f);
            if (m_alpha == 1f)
            {
                m_bIsFadingIn = true;
                m_action();
            }
        }
        else
        {
            m_alpha = Mathf.Clamp(m_alpha - Time.deltaTime / m_fadeIn, 0f, 1f);
            m_bIsFading = m_alpha > 0f;
        }
    }

    private void OnGUI()
    {
        if (m_bIsFading)
        {
            GUI.color = new Color(m_color.r, m_color.g, m_color.b, m_alpha);
            GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), m_tex);
        }
    }
}
