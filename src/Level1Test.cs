/*
 * A debug panel of four 100 px buttons, spaced 110 px apart along the top, that dispatch the sink,
 * shower and talk steps Level1ConditionManager builds its trees from, so those trees can be driven
 * without playing. The last button sends a key and value that no node there uses.
 */
using UnityEngine;
using System.Collections;

public class Level1Test : EMonoBehaviour 
{
	void Start () 
	{
        
	}
	
	void Update () 
	{
	    
	}

    void OnGUI()
    {
        if (GUI.Button(new Rect(10f, 10f, 100f, 100f), "Sink"))
        {
            var sink = new Hashtable();
            sink.Add("Status", "Sink");
            messenger.Dispatch(new Message(gameObject, "Condition", sink));
        }
        if (GUI.Button(new Rect(120f, 10f, 100f, 100f), "Shower"))
        {
            var shower = new Hashtable();
            shower.Add("Status", "Shower");
            messenger.Dispatch(new Message(gameObject, "Condition", shower));
        }

        if (GUI.Button(new Rect(230f, 10f, 100f, 100f), "Talk"))
        {
            var shower = new Hashtable();
            shower.Add("Talk", "Wife");
            messenger.Dispatch(new Message(gameObject, "Condition", shower));
        }

        if (GUI.Button(new Rect(340f, 10f, 100f, 100f), "Other"))
        {
            var shower = new Hashtable();
            shower.Add("LOL", "LOL");
            messenger.Dispatch(new Message(gameObject, "Condition", shower));
        }
    }
}
