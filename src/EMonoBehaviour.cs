using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base of the game's behaviours: the scene's messenger and a debug log.
/// </summary>
public class EMonoBehaviour : MonoBehaviour
{
    /// <summary>
    /// One bus for the running scene; it goes with the scene, so a reload starts a new one.
    /// </summary>
    protected Messenger messenger
    {
        get { return Singleton<Messenger>.I; }
    }

    protected EDebug debug = new EDebug();
}

public class Messenger : MonoBehaviour
{
    private List<Listener> m_listeners = new List<Listener>();

    public void RegisterListener(Listener p_listener)
    {
        m_listeners.Add(p_listener);
    }

    /// <summary>
    /// Every listener registered under the message's name gets it.
    /// </summary>
    public void Dispatch(Message p_message)
    {
        foreach (Listener listener in m_listeners.ToArray())
        {
            if (listener.m_name == p_message.m_name)
            {
                listener.m_callBack(p_message);
            }
        }
    }
}

public class EDebug
{
    public void Log(string p_text)
    {
        Debug.Log(p_text);
    }
}
