/*
 * Serves cooked food: a click, or the "Prepare" listener, takes the carried food into m_food if
 * the table is empty and the food is no longer raw, then adds to the wife's timer an amount that
 * shrinks as quality rises. Once m_food is set, every later click is refused.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemTable : EMonoBehaviour, IItem
{
    public ItemFood m_food;

    private void Start()
    {
        messenger.RegisterListener(new Listener("Prepare", OnClick));
    }

    public void OnClick(Message m)
    {
        debug.Log("ItemTable: OnClick");

        if (m_food != null)
        {
            debug.Log("There is food on the table!");
            return;
        }

        Inventory inventory = InputController.Instance.GetInventory();

        if (inventory.m_items.Count < 1)
        {
            debug.Log("You have no cooked food to prepare!");
            return;
        }

        ItemFood food = inventory.m_items[0] as ItemFood;
        if (food.m_foodState == FoodState.Raw)
        {
            debug.Log("Cook the food first!");
            return;
        }

        m_food = inventory.TakeItem() as ItemFood;
        debug.Log("Prepared food: Cooked " + m_food.m_foodName);

        // Quality 100 adds 0, 50 adds 75 and 0 adds the full 150.
        Wife.Instance.AddTimer((1f - m_food.m_quality / 100f) * 150f);

        // Quality of exactly 80 still shows the lower reaction.
        if (m_food.m_quality > 80f)
        {
            Wife.Instance.GetComponentInChildren<TextMesh>().text = "SO GOOD";
        }
        else
        {
            Wife.Instance.GetComponentInChildren<TextMesh>().text = "WEW";
        }

    }

    public void OnHold(Message m)
    {
        debug.Log("ItemTable: OnHold");
    }

    public void OnDrop(Message m)
    {
        debug.Log("ItemTable: OnDrop");
    }

    public void OnPickup(Message m)
    {
        debug.Log("ItemTable: OnPickup");
    }

    public IItem GetItem()
    {
        return null;
    }
}
