/*
 * Clicking the sink dispatches a "Condition" message carrying Status = Sink, the same key and
 * value as the sink nodes built in Level1ConditionManager; hold, drop and pickup only log, and it
 * offers no item.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ItemSink : EMonoBehaviour, IItem
{
    public void OnClick(Message m)
    {
        debug.Log("ItemSink: OnClick");
        Hashtable messageContent = new Hashtable();
        messageContent.Add("Status", "Sink");

        messenger.Dispatch(new Message(gameObject, "Condition", messageContent));
    }

    public void OnHold(Message m)
    {
        debug.Log("ItemSink: OnHold");
    }

    public void OnDrop(Message m)
    {
        debug.Log("ItemSink: OnDrop");
    }

    public void OnPickup(Message m)
    {
        debug.Log("ItemSink: OnPickup");
    }

    public IItem GetItem()
    {
        return null;
    }
}
