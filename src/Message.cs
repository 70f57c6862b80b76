using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// A named message with key/value content, sent through the messenger.
/// </summary>
public class Message
{
    public GameObject m_sender;
    public string m_name;
    public Hashtable m_content;

    public Message(GameObject p_sender, string p_name, Hashtable p_content)
    {
        m_sender = p_sender;
        m_name = p_name;
        m_content = p_content;
    }
}

/// <summary>
/// Calls back with every message dispatched under its name.
/// </summary>
public class Listener
{
    public string m_name;
    public Action<Message> m_callBack;

    public Listener(string p_name, Action<Message> p_callBack)
    {
        m_name = p_name;
        m_callBack = p_callBack;
    }
}
