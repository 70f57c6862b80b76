/*
 * Food data carried in the inventory: its name, raw or cooked state, and a quality that ItemStove
 * sets between 0 and 100. Its handlers only log and GetItem returns null.
 */
using UnityEngine;

public class ItemFood : EMonoBehaviour, IItem
{
    public string m_foodName;
    public FoodState m_foodState;
    public float m_quality;

    public void OnClick(Message m)
    {
        debug.Log("ItemFood: OnClick");
    }

    public void OnHold(Message m)
    {
        debug.Log("ItemFood: OnHold");
    }

    public void OnDrop(Message m)
    {
        debug.Log("ItemFood: OnDrop");
    }

    public void OnPickup(Message m)
    {
        debug.Log("ItemFood: OnPickup");
    }

    public IItem GetItem()
    {
        return null;
    }
}
