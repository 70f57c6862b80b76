/*
 * Builds two condition chains for unclogging the toilet, registers both as solutions worth 1000
 * and hands every "Condition" message to the base class's OnCheck.
 */
using UnityEngine;

public class UnclogToiletConditionManager : ConditionManager
{
    private void Start()
    {
        ConditionNode toiletBrushPickup = new ConditionNode("Pickup", "Toiletbrush");
        
        ConditionNode cleanToilet = new ConditionNode("Status", "Clean");
        
        ConditionNode plungerPickup = new ConditionNode("Pickup", "Plunger");
        
        ConditionNode useOnProcess = new ConditionNode("UsePlunger", "Toilet");
        
        ConditionNode endNodeOne = new ConditionNode("END", 33);
        
        ConditionNode endNodeTwo = new ConditionNode("END", 50);
        
        ConditionNode endNodeThree = new ConditionNode("END", 100);

        ConditionNode tbp = toiletBrushPickup.Clone();
        ConditionNode ct = cleanToilet.Clone();
        ConditionNode pp = plungerPickup.Clone();
        ConditionNode uot = useOnProcess.Clone();

        // Full chain: brush pickup, clean, plunger pickup, plunger on toilet, ending at END 100.
        tbp.AddChild(ct);
        ct.AddChild(pp);
        pp.AddChild(uot);
        uot.AddChild(endNodeThree);

        Condition puzzleTestOne = new Condition(tbp);

        // Fresh clones, so the short chain, plunger pickup then plunger on toilet ending at END
        // 50, shares no node with the full one.
        pp = plungerPickup.Clone();
        uot = useOnProcess.Clone();
        pp.AddChild(uot);
        uot.AddChild(endNodeTwo);

        Condition puzzleTestTwo = new Condition(pp);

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
