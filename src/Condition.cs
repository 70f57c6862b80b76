using System.Collections.Generic;

/// <summary>
/// A key/value step of a puzzle; an "END" node carries the score of the ending it marks.
/// </summary>
public class ConditionNode
{
    public string m_key;
    public object m_value;
    public List<ConditionNode> m_children = new List<ConditionNode>();

    public ConditionNode(string p_key, object p_value)
    {
        m_key = p_key;
        m_value = p_value;
    }

    /// <summary>
    /// Same key and value, no children.
    /// </summary>
    public ConditionNode Clone()
    {
        return new ConditionNode(m_key, m_value);
    }

    public void AddChild(ConditionNode p_child)
    {
        m_children.Add(p_child);
    }
}

/// <summary>
/// One solution: a tree of steps walked from its root, remembering the last step matched.
/// </summary>
public class Condition
{
    private ConditionNode m_root;
    private ConditionNode m_last;

    public Condition(ConditionNode p_root)
    {
        m_root = p_root;
    }

    /// <summary>
    /// Moves one step when the pair matches the next node; returns the END score that step reaches,
    /// or -1.
    /// </summary>
    public int Step(object p_key, object p_value)
    {
        List<ConditionNode> next = (m_last == null) ? new List<ConditionNode> { m_root } : m_last.m_children;
        foreach (ConditionNode node in next)
        {
            if (Equals(node.m_key, p_key) && Equals(node.m_value, p_value))
            {
                m_last = node;
                foreach (ConditionNode child in node.m_children)
                {
                    if (child.m_key == "END")
                    {
                        return (int)child.m_value;
                    }
                }
                return -1;
            }
        }
        return -1;
    }

    public void Reset()
    {
        m_last = null;
    }
}
