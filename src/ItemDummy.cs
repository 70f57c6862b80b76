/*
 * A clickable object whose click, from InputController or from the listener registered as "Dummy"
 * in Start, adds 50 to the wife's timer; its other handlers only log, and it never offers an item.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemDummy : EMonoBehaviour, IItem
{
    void Start()
    {
        messenger.RegisterListener(new Listener("Dummy", OnClick));
    }

    public void OnClick(Message m)
    {
        debug.Log("ItemDummy: OnClick");
        debug.Log("U MADE WIEF ANGRY");
        Wife.Instance.AddTimer(50f);
    }

    public void OnHold(Message m)
    {
        debug.Log("ItemDummy: OnHold");
    }

    public void OnDrop(Message m)
    {
        debug.Log("ItemDummy: OnDrop");
    }

    public void OnPickup(Message m)
    {
        debug.Log("ItemDummy: OnPickup");
    }

    public IItem GetItem()
    {
        return null;
    }
}
