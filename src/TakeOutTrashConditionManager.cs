/*
 * Builds the take-out-trash puzzle as one condition tree, registers it as a solution worth 1000
 * and hands every "Condition" message to the base class's OnCheck. The tree allows one, two or
 * three trash pickups before talking to the wife, each path ending at a different END value.
 */
using UnityEngine;

public class TakeOutTrashConditionManager : ConditionManager
{
    private void Start()
    {
        ConditionNode trashPickup = new ConditionNode("Pickup", "Trash");
        
        ConditionNode wifeNode = new ConditionNode("Talk", "Wife");
        
        ConditionNode endNodeOne = new ConditionNode("END", 33);
        
        ConditionNode endNodeTwo = new ConditionNode("END", 66);
        
        ConditionNode endNodeThree = new ConditionNode("END", 100);

        ConditionNode trashPickupNodeOne = trashPickup.Clone();

        ConditionNode trashPickupNodeTwo = trashPickup.Clone();

        ConditionNode trashPickupNodeThree = trashPickup.Clone();

        ConditionNode wifeNodeOne = wifeNode.Clone();

        ConditionNode wifeNodeTwo = wifeNode.Clone();

        ConditionNode wifeNodeThree = wifeNode.Clone();

        // One pickup then talk ends at END 33, two at END 66 and three at END 100; after the third
        // pickup only talking continues the chain.
        trashPickupNodeOne.AddChild(trashPickupNodeTwo);
        trashPickupNodeOne.AddChild(wifeNodeOne);
        
        trashPickupNodeTwo.AddChild(trashPickupNodeThree);
        trashPickupNodeTwo.AddChild(wifeNodeTwo);

        trashPickupNodeThree.AddChild(wifeNodeThree);

        wifeNodeOne.AddChild(endNodeOne);
        
        wifeNodeTwo.AddChild(endNodeTwo);
        
        wifeNodeThree.AddChild(endNodeThree);

        Condition condition = new Condition(trashPickupNodeOne);

        solutions.Add(condition, 1000);

        messenger.RegisterListener(new Listener("Condition", Test));
    }

    private void Update()
    {
    }

    private void Test(Message m)
    {
        OnCheck(m);
    }
}
