// Stand-in for what Unity shows and plays: immediate-mode GUI (buttons click, textures draw
// nothing, one repaint Event a frame), TextMesh, UI Text, renderers, sprites, materials, lights
// and audio sources. Nothing is rendered or heard; the values are kept for the host to show.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class GUI
    {
        public static Color color = Color.white;
        /// <summary>The labels of the buttons drawn in the last OnGUI pass.</summary>
        public static readonly List<string> drawnButtons = new List<string>();

        /// <summary>True in the frame the mouse button is released inside rect (GUI y runs down from the top).</summary>
        public static bool Button(Rect rect, string label)
        {
            drawnButtons.Add(label);
            return Input.GetMouseButtonUp(0) && rect.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
        }

        public static void DrawTexture(Rect rect, Texture2D texture) { }
    }

    public enum EventType { Repaint }

    /// <summary>The GUI event being handled: the stand-in runs one OnGUI pass a frame, the repaint.</summary>
    public class Event
    {
        public static readonly Event current = new Event();
        public EventType type = EventType.Repaint;
    }

    public class Texture2D : Object
    {
        public Texture2D(int width, int height) { }
    }

    public class Sprite : Object { }

    public class Material : Object
    {
        public Color color = Color.white;
    }

    public class Renderer : Component
    {
        private Material m_material;
        public bool enabled = true;
        public Material material { get { return m_material ?? (m_material = new Material()); } }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class TextMesh : Component
    {
        public string text;
        public Color color = Color.white;
    }

    public class Light : Behaviour
    {
        public float intensity = 1f;
        public Color color = Color.white;
    }

    public class AudioSource : Behaviour
    {
        private float m_volume = 1f;
        public bool isPlaying = true;
        public float volume { get { return m_volume; } set { m_volume = Mathf.Clamp(value, 0f, 1f); } }
        public void Stop() { isPlaying = false; }
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text;
    }
}
