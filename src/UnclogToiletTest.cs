/*
 * A debug panel of five 100 px buttons along the top that dispatch, from left to right, the
 * "Condition" steps UnclogToiletConditionManager's full chain is made of, so the chains can be
 * tested without playing. The last button sends a key and value that neither chain contains.
 */
using UnityEngine;
using System.Collections;

public class UnclogToiletTest : EMonoBehaviour
{
    void Start()
    {

    }

    void Update()
    {

    }

    void OnGUI()
    {
        // Each Hashtable key is the step type and its value the target, the same pairs the
        // ConditionNode templates were built with.
        if (GUI.Button(new Rect(10f, 10f, 100f, 100f), "Pick Toiletbrush"))
        {
            var sink = new Hashtable();
            sink.Add("Pickup", "Toiletbrush");
            messenger.Dispatch(new Message(gameObject, "Condition", sink));
        }
        if (GUI.Button(new Rect(120f, 10f, 100f, 100f), "Clean"))
        {
            var shower = new Hashtable();
            shower.Add("Status", "Clean");
            messenger.Dispatch(new Message(gameObject, "Condition", shower));
        }

        if (GUI.Button(new Rect(230f, 10f, 100f, 100f), "Pick Plunger"))
        {
            var shower = new Hashtable();
            shower.Add("Pickup", "Plunger");
            messenger.Dispatch(new Message(gameObject, "Condition", shower));
        }

        if (GUI.Button(new Rect(340f, 10f, 100f, 100f), "Use on Toilet"))
        {
            var shower = new Hashtable();
            shower.Add("UsePlunger", "Toilet");
            messenger.Dispatch(new Message(gameObject, "Condition", shower));
        }

        if (GUI.Button(new Rect(450f, 10f, 100f, 100f), "Other"))
        {
            var shower = new Hashtable();
            shower.Add("LOL", "LOL");
            messenger.Dispatch(new Message(gameObject, "Condition", shower));
        }
    }
}
