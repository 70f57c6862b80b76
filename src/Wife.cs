/*
 * Models the wife as a clickable item whose timer rises each second by the summed anger of her
 * current states, clamped to 0–200, and can be raised directly through AddTimer. Clicking her
 * dispatches the Talk = Wife condition step, and GetItem exposes content for InputController's
 * pickup checks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class WifeState
{
    public string m_name;
    public float m_anger;
    public float m_affection;
    public StateType m_type;
}

public class Wife : EMonoBehaviour, IItem
{
    /// <summary>
    /// Recomputed on each read by summing m_anger over m_currentStates; zero when no states are
    /// set.
    /// </summary>
    private float m_anger
    {
        get
        {
            float value = 0f;
            foreach (WifeState state in m_currentStates)
            {
                value += state.m_anger;
            }
            return value;
        }
    }

    public IItem content;
    public static Wife Instance;

    public WifeState[] m_wifeState;
    private List<WifeState> m_currentStates = new List<WifeState>(); 
    
    private GameObject m_tester;
    private TextMesh m_tester_mesh;
    private float m_patience;
    private float m_timer;

    void Start()
    {
        Instance = this;
        m_currentStates.AddRange(m_wifeState);
    }

    void Update()
    {
        // Example: a total anger of 2 adds 2 per second, reaching the 200 cap from 0 in 100 s; a
        // negative total drains toward 0.
        m_timer = Mathf.Clamp(m_timer + m_anger * Time.deltaTime, 0f, 200f);
    }

    public float GetTimer()
    {
        return m_timer;
    }

    public void AddTimer(float p_val)
    {
        // Not clamped here; a value above 200 stands until the next Update clamps it.
        m_timer += p_val;
    }

    public void OnClick(Message m)
    {
        var message = new Hashtable();
        message.Add("Talk", "Wife");
        messenger.Dispatch(new Message(gameObject, "Condition", message));
    }

    public void OnHold(Message m)
    {
        debug.Log("Wife: OnHold");
    }

    public void OnDrop(Message m)
    {
        debug.Log("Wife: OnDrop");
    }

    public void OnPickup(Message m)
    {
        debug.Log("Wife: OnPickup");
    }

    public IItem GetItem()
    {
        return content;
    }
}
