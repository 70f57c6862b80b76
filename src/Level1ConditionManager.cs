/*
 * Defines the level-one puzzle as two condition trees of sink, shower and talk-to-wife steps,
 * registers both as solutions worth 1000, and hands every "Condition" message to the base class's
 * OnCheck. Each node placed in a tree is a Clone of a template, so one template can appear at
 * several places.
 */
using UnityEngine;

public class Level1ConditionManager : ConditionManager
{
    private void Start()
    {
        ConditionNode sink = new ConditionNode("Status", "Sink");
        
        ConditionNode shower = new ConditionNode("Status", "Shower");
        
        ConditionNode wifeOne = new ConditionNode("Talk", "Wife");
        
        ConditionNode endNodeOne = new ConditionNode("END", 33);
        
        ConditionNode endNodeTwo = new ConditionNode("END", 50);
        
        ConditionNode endNodeThree = new ConditionNode("END", 100);

        ConditionNode wifeOneNodeOne = wifeOne.Clone();

        ConditionNode wifeOneNodeTwo = wifeOne.Clone();

        ConditionNode wifeOneNodeThree = wifeOne.Clone();

        wifeOneNodeOne.AddChild(endNodeOne);
        wifeOneNodeTwo.AddChild(endNodeTwo);
        wifeOneNodeThree.AddChild(endNodeThree);

        ConditionNode sinkNode = sink.Clone();
        ConditionNode showerNode = shower.Clone();
        ConditionNode wifeNode = wifeOne.Clone();
        
        // Sink first: then either shower and talk, ending at END 100, or talk at once, ending at
        // END 50.
        sinkNode.AddChild(showerNode);
        sinkNode.AddChild(wifeOneNodeTwo);
        
        showerNode.AddChild(wifeOneNodeThree);

        Condition puzzleTestOne = new Condition(sinkNode);

        ConditionNode sinkNode2 = sink.Clone();
        ConditionNode showerNode2 = shower.Clone();
        ConditionNode wifeNode2 = wifeOne.Clone();

        // The mirror order, shower first; it attaches the same talk-node objects used in the first
        // tree rather than new clones.
        showerNode2.AddChild(sinkNode2);
        showerNode2.AddChild(wifeOneNodeTwo);

        sinkNode2.AddChild(wifeOneNodeThree);

        Condition puzzleTestTwo = new Condition(showerNode2);

        solutions.Add(puzzleTestOne, 1000);
        solutions.Add(puzzleTestTwo, 1000);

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
