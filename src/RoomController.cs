/*
 * Pressing E flips isDark; its setter enables the assigned sprite renderer when dark and disables
 * it otherwise, keeping that renderer's visibility and _isDark in step. _isDark starts false, so
 * the first press enables the renderer.
 */
using UnityEngine;

public class RoomController : EMonoBehaviour
{
    private bool _isDark;
    public bool isDark
    {
        get { return _isDark; }
        set
        {
            spriteRenderer.enabled = value;
            _isDark = value;
        }
    }

    public SpriteRenderer spriteRenderer;

    private Color darkTint = new Color(0.5f, 0.5f, 0.5f);
    private Color noTint = new Color(0, 0, 0, 0);

    private void SetRoomTint(Color tint)
    {
        if (spriteRenderer != null)
        {
            spriteRenderer.color = tint;
        }
    }

	void Update ()
	{
	    if (Input.GetKeyDown(KeyCode.E))
	    {
            isDark = !isDark;
	    }
	}
}
