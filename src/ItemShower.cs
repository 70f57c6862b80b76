/*
 * An interactable whose handlers only log; GetItem returns null, so it never offers a pickup,
 * though a long press while carrying an item reaches OnDrop.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemShower : EMonoBehaviour, IItem
{
    public void OnClick(Message m)
    {
        debug.Log("ItemShower: OnClick");
    }

    public void OnHold(Message m)
    {
        debug.Log("ItemShower: OnHold");
    }

    public void OnDrop(Message m)
    {
        debug.Log("ItemShower: OnDrop");
    }

    public void OnPickup(Message m)
    {
        debug.Log("ItemShower: OnPickup");
    }

    public IItem GetItem()
    {
        return null;
    }
}
