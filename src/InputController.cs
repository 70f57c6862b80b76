/*
 * Turns mouse and keyboard input into player movement and item interactions. On press, it casts
 * one ray from the cursor along the camera's forward axis and one forward from a point 2 units
 * above the player; unless both hit the same collider, the player walks to the cursor. While the
 * button stays down it times the hold and, once past mouseThreshold, sends OnHold each frame to
 * the object both rays hit. On release it sends OnClick, OnDrop or OnPickup to that object, chosen
 * by hold time and by which side holds an item.
 */
using UnityEngine;
using System.Collections;

public class InputController : EMonoBehaviour
{
    /// <summary>
    /// Set in Start; ItemFridge, ItemStove and ItemTable reach the player's inventory through it.
    /// </summary>
    public static InputController Instance;
    /// <summary>
    /// Seconds the button must be held before a release stops counting as a click and OnHold
    /// messages begin.
    /// </summary>
    public float mouseThreshold = 0.5f;
    public LayerMask m_mask;
    public float timerReset = 1.0f;

    private Camera m_cam;
    private Transform m_tCam;
    private Inventory m_inventory;
    
    /// <summary>
    /// Seconds the left button has been held; grows only in frames where bIsMouseDown is set and
    /// the button was not released, and is zeroed on release.
    /// </summary>
    float mouseDownTimer = 0f;
    bool bIsMouseDown;

    private float _timer = 0f;

    void Start()
    {
        Instance = this;
        m_cam = Camera.main;
        m_tCam = m_cam.transform;
        m_inventory = GetComponent<Inventory>();
    }
    
    void Update () 
    {
        // Holding R for timerReset seconds reloads level 1; _timer starts over when R is up.
        if (Input.GetKey(KeyCode.R))
        {
            _timer += Time.deltaTime;
            if (_timer >= timerReset)
            {
                AutoFade.LoadLevel(1, 0.5f, 0.5f, Color.black);
            }
        }
        else
        {
            _timer = 0f;
        }

        if (Input.GetMouseButtonDown(0))
        {
            Vector3 v = Input.mousePosition;
            // Depth 10 places the cursor on a plane 10 units ahead of the camera; z is then set to
            // -10, so the ray starts at z -10 and travels up to 10 units along the camera's
            // forward axis.
            v.z = 10f;
            v = m_cam.ScreenToWorldPoint(v);
            v.z = -10f;

            RaycastHit hitInfo;
            bool spineguyMouseDown = Physics.Raycast(transform.position + Vector3.up * 2f, new Vector3(0f, 0f, 1), out hitInfo, 10f, m_mask);

            RaycastHit hitInfo2;
            bool mouseDown = Physics.Raycast(v, m_tCam.forward, out hitInfo2, 10f, m_mask);

            // Clicking the object the player already stands at does not move the player; any other
            // click, including one that hits nothing, walks the player to the cursor's x and y at
            // z -1.
            if (!spineguyMouseDown || !mouseDown || hitInfo.transform != hitInfo2.transform)
            {
                v.z = -1f;
                PlayerController.Instance.GoToPosition(v);
            }
           
            // Setting this here lets the hold branch below run in this same frame, so the first
            // frame of a press already counts toward mouseDownTimer.
            bIsMouseDown = true;
        }

        if (Input.GetMouseButtonUp(0))
        {
            Vector3 v = Input.mousePosition;
            v.z = 10f;
            v = m_cam.ScreenToWorldPoint(v);
            v.z = -10f;

            RaycastHit hitInfo;
            RaycastHit hitInfo2;

            // Both rays must hit the same object: the clicked item is the one the player stands at.
            if (Physics.Raycast(v, m_tCam.forward, out hitInfo2, 10f, m_mask) &&
                Physics.Raycast(transform.position + Vector3.up * 2f, new Vector3(0f, 0f, 1), out hitInfo, 10f, m_mask) &&
                hitInfo.transform == hitInfo2.transform
                )
            {
                IItem itemInterface = XComponent.GetIComponent<IItem>(hitInfo.transform);

                if (itemInterface != null)
                {
                    bool hasItemInInventory = m_inventory.HasItem();
                    bool hasItemInItemInterface = (itemInterface.GetItem() != null);

                    // Example with mouseThreshold 0.5: a release after 0.3 s is a click; after 0.8
                    // s it is a drop if only the player holds an item, a pickup if only the target
                    // does, and nothing if both or neither do.
                    if (mouseDownTimer < mouseThreshold) // OnClick
                    {
                        debug.Log("InputController: OnClick");
                        itemInterface.OnClick(new Message(gameObject, "OnClick", null));
                    }
                    else if (hasItemInInventory && !hasItemInItemInterface) // OnDrop
                    {
                        debug.Log("InputController: OnDrop");
                        Hashtable hashTable = new Hashtable();
                        // The receiver gets a delegate rather than the inventory and calls it to
                        // reach the player's inventory.
                        hashTable.Add("message", new System.Func<Inventory>(GetInventory));
                        itemInterface.OnDrop(new Message(gameObject, "OnDrop", hashTable));
                    }
                    else if (!hasItemInInventory && hasItemInItemInterface) // OnPickup
                    {
                        debug.Log("InputController: OnPickup");
                        itemInterface.OnPickup(new Message(gameObject, "OnPickup", null));
                    }
                }
            }

            // Reset even when the rays miss, so the next press starts timing from zero.
            mouseDownTimer = 0f;
            bIsMouseDown = false;
        }
        else if (bIsMouseDown)
        {
            mouseDownTimer += Time.deltaTime;

            Vector3 v = Input.mousePosition;
           
            v.z = 10f;
            v = m_cam.ScreenToWorldPoint(v);
            v.z = -10f;

            RaycastHit hitInfo;
            RaycastHit hitInfo2;
            if (Physics.Raycast(v, m_tCam.forward, out hitInfo2, 10f, m_mask) &&
                Physics.Raycast(transform.position + Vector3.up * 2f, new Vector3(0f, 0f, 1), out hitInfo, 10f, m_mask) &&
                hitInfo.transform == hitInfo2.transform
                )
            {
                IItem itemInterface = XComponent.GetIComponent<IItem>(hitInfo.transform);

                if (itemInterface != null && mouseDownTimer >= mouseThreshold)
                {
                    Hashtable hashTable = new Hashtable();
                    // The hold time so far travels with each OnHold message, sent once per frame
                    // while the button stays down over the same object.
                    hashTable.Add("message", mouseDownTimer);
                    itemInterface.OnHold(new Message(gameObject, "OnHold", hashTable));
                }
            }
        }
    }

    public Inventory GetInventory()
    {
        return m_inventory;
    }
}
