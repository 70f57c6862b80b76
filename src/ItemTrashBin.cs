/*
 * A one-shot trash pickup: the first click dispatches a "Condition" message with Pickup = Trash,
 * the pair TakeOutTrashConditionManager's tree is built from, then deactivates the bin, which
 * swaps its sprite to m_sprite. Hold, drop and pickup do nothing and it offers no item.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ItemTrashBin : EMonoBehaviour, IItem
{
    public Sprite m_sprite;

    public SpriteRenderer renderer;

    private bool _isActive = true;
    public bool isActive
    {
        get { return _isActive; }
        set
        {
            _isActive = value;
            // Reactivating only sets the assigned renderer's color to white; it does not bring
            // back the earlier sprite.
            if (value)
            {
                renderer.color = Color.white;
            }
            else
            {
                GetComponent<SpriteRenderer>().sprite = m_sprite;
            }
        }
    }

    public void OnClick(Message m)
    {
        // Only the first click dispatches the condition; the bin is then inactive.
        if (isActive)
        {
            var message = new Hashtable();
            message.Add("Pickup", "Trash");
            messenger.Dispatch(new Message(gameObject, "Condition", message));

            isActive = false;
        }
    }

    public void OnHold(Message m)
    {
       
    }

    public void OnDrop(Message m)
    {
        
    }

    public void OnPickup(Message m)
    {
        
    }

    public IItem GetItem()
    {
        return null;
    }
}
