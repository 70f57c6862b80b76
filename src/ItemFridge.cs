/*
 * A container that offers its ItemFood: Start copies itemFood into content, GetItem returns it so
 * InputController allows a pickup only while the player carries nothing, and OnPickup adds it to
 * the inventory. Clicking only logs.
 */
using UnityEngine;

public class ItemFridge : EMonoBehaviour, IItem
{
    public IItem content;
    public ItemFood itemFood;
    
    private void Start()
    {
        content = itemFood;
    }

    public void OnClick(Message m)
    {
        debug.Log("ItemFridge: OnClick");
        Inventory inventory = InputController.Instance.GetInventory();
        Debug.Log(inventory);
    }

    public void OnHold(Message m)
    {
        debug.Log("ItemFridge: OnHold");
    }

    public void OnDrop(Message m)
    {
        debug.Log("ItemFridge: OnDrop");
    }

    public void OnPickup(Message m)
    {
        debug.Log("ItemFridge: OnPickup");
        InputController.Instance.GetInventory().AddItem(content);
    }

    public IItem GetItem()
    {
        return content;
    }
}
