/*
 * Fills Application.levels with builders that create each level's objects from nothing when it
 * loads, setting public fields directly. House lays out two rooms with Room and joins them with
 * Portal. It then adds the player, the items through Item and the puzzle managers. Panel gives a
 * level only a camera and one object holding a test and its condition manager. Every object comes
 * from Make, which names, parents and places it in one step.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the levels in code as Unity's editor would have, setting the public fields as the
/// Inspector would: 1 the house, 2 the level-one puzzle panel, 3 the unclog-toilet panel.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Item puts every item on this layer, and the player's InputController mask is 1 &lt;&lt; 8 =
    /// 256, so this one constant keeps the two matched.
    /// </summary>
    private const int ItemLayer = 8;

    public static void Register()
    {
        // Panel must have its type arguments fixed before it fits the parameterless delegate that
        // House matches directly, hence the lambdas for levels 2 and 3.
        Application.levels[1] = House;
        Application.levels[2] = () => Panel<Level1Test, Level1ConditionManager>();
        Application.levels[3] = () => Panel<UnclogToiletTest, UnclogToiletConditionManager>();
    }

    /// <summary>
    /// Two floors, one screen each (rooms at y 0 and 12, ground 4 below a room's centre), linked by
    /// portals at the screen edges.
    /// </summary>
    private static void House()
    {
        MakeCamera().AddComponent<CameraFollowScreen>();
        Transform kitchen = Room("Kitchen", 0f);
        Transform bathroom = Room("Bathroom", 12f);
        // Each portal points at an Arrival marker in the other room. The kitchen's portal leads to
        // bathroom-local (-7, 0.42), which is world (-7, 12.42), and the bathroom's portal leads
        // back to kitchen-local x 7.
        Portal(kitchen, RoomPortal.Position.RightEdge, Make("Arrival", bathroom, -7f, 0.42f, 0f).transform);
        Portal(bathroom, RoomPortal.Position.LeftEdge, Make("Arrival", kitchen, 7f, 0.42f, 0f).transform);

        // World (7, -4, -1): x 7 is the kitchen Arrival and y -4 the kitchen ground. z -1 puts the
        // player nearer the camera at -10 than items at 0 and backgrounds at 1.
        GameObject player = Make("Player", null, 7f, -4f, -1f);
        player.AddComponent<InputController>().m_mask = 1 << ItemLayer;
        player.AddComponent<Inventory>().go = Make("InventoryText", null, 0f, 0f, 0f).AddComponent<Text>();
        player.AddComponent<PlayerController>();
        player.AddComponent<SpineboyController>().m_groundOffset = -4f;
        player.AddComponent<SkeletonAnimation>().AnimationName = "idle";
        // Offset 1 and height 2 make the box run from the player's origin at its feet up to 2
        // units above it.
        BoxCollider2D body = player.AddComponent<BoxCollider2D>();
        body.offset = new Vector2(0f, 1f);
        body.size = new Vector2(1f, 2f);
        player.AddComponent<Rigidbody2D>();

        ItemFridge fridge = Item<ItemFridge>("Fridge", kitchen, -8f);
        fridge.itemFood = Make("Steak", fridge.transform, 0f, 0f, 0f).AddComponent<ItemFood>();
        fridge.itemFood.m_foodName = "Steak";
        Label(Item<ItemStove>("Stove", kitchen, -5f).gameObject).color = new Color(1f, 1f, 1f, 0f);
        Item<ItemTable>("Table", kitchen, -2f);
        Wife wife = Item<Wife>("Wife", kitchen, 1.5f);
        wife.m_wifeState = new WifeState[]
        {
            new WifeState { m_name = "Hungry", m_anger = 1f },
            new WifeState { m_name = "Bored", m_anger = 0.5f }
        };
        Label(wife.gameObject);
        Item<ItemDummy>("Dummy", kitchen, 4.5f);

        Item<ItemSink>("Sink", bathroom, -4.5f);
        Item<ItemShower>("Shower", bathroom, -1.5f);
        // Bins Trash1 to Trash3 land at bathroom-local x 1.5, 4 and 6.5, from -1 + 2.5 i.
        for (int i = 1; i <= 3; i++)
        {
            ItemTrashBin bin = Item<ItemTrashBin>("Trash" + i, bathroom, -1f + 2.5f * i);
            bin.renderer = bin.GetComponent<SpriteRenderer>();
            bin.m_sprite = new Sprite { name = "trash_empty" };
        }
        // At z -2 the overlay is drawn nearer the camera than the player at -1; it starts
        // disabled.
        GameObject dark = Make("Dark", bathroom, 0f, 0f, -2f);
        RoomController room = dark.AddComponent<RoomController>();
        room.spriteRenderer = Show(dark, "dark");
        room.spriteRenderer.enabled = false;

        GameObject puzzles = Make("Puzzles", null, 0f, 0f, 0f);
        puzzles.AddComponent<TakeOutTrashConditionManager>();
        puzzles.AddComponent<Level1ConditionManager>();
    }

    private static void Panel<TTest, TManager>() where TTest : Component where TManager : Component
    {
        MakeCamera();
        GameObject panel = Make("Panel", null, 0f, 0f, 0f);
        panel.AddComponent<TTest>();
        panel.AddComponent<TManager>();
    }

    /// <summary>
    /// Orthographic size 6: a screen is 12 units high, one floor.
    /// </summary>
    private static GameObject MakeCamera()
    {
        GameObject camera = Make("Camera", null, 0f, 0f, -10f);
        camera.AddComponent<Camera>().orthographicSize = 6f;
        return camera;
    }

    private static GameObject Make(string name, Transform parent, float x, float y, float z)
    {
        GameObject go = new GameObject(name);
        // The parent must be set first, because its setter keeps the world position. Only a
        // localPosition written afterwards is taken relative to the parent; the other order would
        // leave the object at x, y, z in world space.
        go.transform.parent = parent;
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    private static SpriteRenderer Show(GameObject go, string sprite)
    {
        SpriteRenderer renderer = go.AddComponent<SpriteRenderer>();
        renderer.sprite = new Sprite { name = sprite };
        return renderer;
    }

    private static Transform Room(string name, float y)
    {
        Transform room = Make(name, null, 0f, y, 0f).transform;
        GameObject bg = Make("BG", room, 0f, 0f, 1f);
        Show(bg, name.ToLower());
        bg.AddComponent<BoxCollider2D>().size = new Vector2(21.3f, 12f);
        return room;
    }

    private static void Portal(Transform room, RoomPortal.Position edge, Transform to)
    {
        GameObject go = Make("Portal", room, 0f, -2f, 0f);
        RoomPortal portal = go.AddComponent<RoomPortal>();
        portal.edgePosition = edge;
        portal.portalTo = to;
        go.AddComponent<BoxCollider2D>().size = new Vector2(1f, 4f);
    }

    /// <summary>
    /// An item standing on the room's ground: a 2 x 3 box on the item layer that the player's and
    /// the mouse's rays meet.
    /// </summary>
    private static T Item<T>(string name, Transform room, float x) where T : Component
    {
        // At room-local y -2.5 the 3-high box spans -4 to -1, so its bottom meets the ground 4
        // below the room centre.
        GameObject go = Make(name, room, x, -2.5f, 0f);
        go.layer = ItemLayer;
        go.AddComponent<BoxCollider>().size = new Vector3(2f, 3f, 1f);
        Show(go, name.ToLower());
        return go.AddComponent<T>();
    }

    private static TextMesh Label(GameObject item)
    {
        // Placed 2.5 above the item, the label sits at room-local y 0, one unit over the top of
        // the item's box.
        return Make("Label", item.transform, 0f, 2.5f, 0f).AddComponent<TextMesh>();
    }
}
