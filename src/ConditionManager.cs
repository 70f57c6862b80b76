using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Scores a chore: each solution is a Condition registered with a value; the best ending reached
/// is reported and every solution starts over.
/// </summary>
public class ConditionManager : EMonoBehaviour
{
    protected Dictionary<Condition, int> solutions = new Dictionary<Condition, int>();

    public void OnCheck(Message m)
    {
        int score = -1;
        int value = 0;
        foreach (DictionaryEntry pair in m.m_content)
        {
            foreach (KeyValuePair<Condition, int> solution in solutions)
            {
                int end = solution.Key.Step(pair.Key, pair.Value);
                if (end > score)
                {
                    score = end;
                    value = solution.Value;
                }
            }
        }

        if (score < 0)
        {
            return;
        }

        debug.Log(GetType().Name + ": END " + score + " (value " + value + ")");
        foreach (Condition condition in solutions.Keys)
        {
            condition.Reset();
        }
    }
}
