/*
 * Holds the player's single carried item: AddItem refuses a second item, GetItem peeks at it and
 * TakeItem removes it, both returning null when empty. Adding an ItemFood also shows its name in
 * the linked UI text.
 */
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine;

public class Inventory : EMonoBehaviour
{
    /// <summary>
    /// Public so ItemStove and ItemTable read m_items[0] directly; AddItem keeps it at zero or one
    /// entry.
    /// </summary>
    public List<IItem> m_items = new List<IItem>();
    public Text go;

    public bool HasItem()
    {
        return m_items.Count > 0;
    }

    public void AddItem(IItem p_item)
    {
        if (m_items.Count > 0)
        {
            debug.Log("Already have item in inventory.");
            return;
        }

        if (p_item is ItemFood)
        {
            go.text = (p_item as ItemFood).m_foodName;
        }

        m_items.Add(p_item);
    }

    public IItem GetItem()
    {
        if (m_items.Count == 0)
        {
            debug.Log("No item in inventory.");
            return null;
        }

        return m_items[0];
    }

    public IItem TakeItem()
    {
        if (m_items.Count == 0)
        {
            debug.Log("No item in inventory.");
            return null;
        }

        IItem item = m_items[0];
        m_items.RemoveAt(0);
        return item;
    }
}
