using UnityEngine;

public static class XComponent
{
    /// <summary>
    /// The first component on the object that implements T, or null.
    /// </summary>
    public static T GetIComponent<T>(Transform p_t) where T : class
    {
        foreach (Component component in p_t.GetComponents<Component>())
        {
            if (component is T)
            {
                return component as T;
            }
        }
        return null;
    }
}
