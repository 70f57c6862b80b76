/*
 * Cooks the carried food by timing a press. OnHold, reached from InputController's hold messages
 * or a "Cook" listener, marks raw food cooked and starts the press; OnGUI then grows a timer and
 * draws a progress bar while it lasts. Update ends the press on any left-button release, and the
 * next OnGUI pass turns the elapsed time into the food's quality, shows it as a fading percentage
 * and resets.
 */
using UnityEngine;

public class ItemStove : EMonoBehaviour, IItem
{
    /// <summary>
    /// True from the first successful OnHold until the next left-button release anywhere on screen.
    /// </summary>
    private bool m_bIsPressed = false;
    private Texture2D m_barTex;
    private float m_timer = 0f;
    private ItemFood m_itemFoodDummy = null;

    private TextMesh m_tm;
    private Color m_col = new Color(.1f, .1f, .1f, 1f);

    private void Start()
    {
        messenger.RegisterListener(new Listener("Cook", OnHold));
        m_barTex = new Texture2D(1, 1);

        m_tm = GetComponentInChildren<TextMesh>();
    }

    private void Update()
    {
        if (Input.GetMouseButtonUp(0))
        {
            m_bIsPressed = false;
        }
    }

    void OnGUI()
    {
        if (m_bIsPressed)
        {
            // OnGUI can run several times per frame; the timer advances in the repaint pass only,
            // once a frame.
            if (Event.current.type == EventType.Repaint)
            {
                // Capped at 5 s, which fills the 100 px bar at 20 px per second.
                m_timer = Mathf.Clamp(m_timer + Time.deltaTime, 0f, 5f);
            }
            float xx = Screen.width * .4f;
            float yy = Screen.height * .5f;
            GUI.color = m_col;
            GUI.DrawTexture(new Rect(xx, yy, 100, 25f), m_barTex);
            GUI.color = Color.red;
            GUI.DrawTexture(new Rect(xx, yy, m_timer * 20, 25f), m_barTex);
            GUI.color = Color.green;
            // Markers at 80 and 90 px sit at 4 s and 4.5 s, the window that scores full quality.
            GUI.DrawTexture(new Rect(xx + 80f, yy, 1, 25f), m_barTex);
            GUI.DrawTexture(new Rect(xx + 90f, yy, 1, 25f), m_barTex);

        }
        else if (m_itemFoodDummy != null)
        {
            // Examples: 2 s gives 50; 4.2 s gives 100; 4.75 s gives (5 - 4.75) * 200 = 50; 5 s
            // gives 0.
            if (m_timer <= 4f)
            {
                m_itemFoodDummy.m_quality = m_timer * 0.25f * 100f;
            }
            else if (m_timer >= 4.5f)
            {
                m_itemFoodDummy.m_quality = (5f - m_timer) * 2f * 100f;
            }
            else
            {
                m_itemFoodDummy.m_quality = 100f;
            }

            GGTween.FontColor(m_tm.gameObject, Color.white, 2f, TweenType.Linear, () => 
            {
                GGTween.FontColor(m_tm.gameObject, new Color(1f, 1f, 1f, 0f), 2f, TweenType.Linear);
            });

            m_tm.text = ((int)m_itemFoodDummy.m_quality).ToString() + "%";

            // Clearing the food makes this scoring run once per press.
            m_itemFoodDummy = null;
            m_timer = 0;
        }
    }

    public void OnClick(Message m)
    {
        debug.Log("ItemStove: OnClick");
    }

    public void OnHold(Message m)
    {
        debug.Log("ItemStove: OnHold");
        Inventory inventory = InputController.Instance.GetInventory();

        if (inventory.m_items.Count < 1)
        {
            debug.Log("No food in inventory!");
            return;
        }

        ItemFood food = inventory.m_items[0] as ItemFood;
        // Later OnHold calls in the same press stop here because the first call already marked the
        // food cooked, so the timer is not restarted.
        if (food.m_foodState == FoodState.Cooked)
        {
            debug.Log("Already cooked!");
            return;
        }

        m_bIsPressed = true;
        debug.Log("Obtained: Cooked " + food.m_foodName);
        food.m_foodState = FoodState.Cooked;

        m_itemFoodDummy = food;
    }

    public void OnDrop(Message m)
    {
        debug.Log("ItemStove: OnDrop");
    }

    public void OnPickup(Message m)
    {
        debug.Log("ItemStove: OnPickup");
    }

    public IItem GetItem()
    {
        return null;
    }
}
