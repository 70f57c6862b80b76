/*
 * Presses panel buttons at fixed screen points in levels 2 and 3 and reads the END score lines
 * from the log. The house tests check that the trash puzzle reports once and that Messenger hands
 * a named message to every listener of that name.
 */
using System.Collections;
using Xunit;

public class Level1PanelTests : GameTest
{
    public Level1PanelTests() : base(2) { }

    /// <summary>
    /// One row of buttons at y 660, 110 pixels apart, named for the level 1 panel's choices.
    /// </summary>
    private const string Sink = "click 60 660", Shower = "click 170 660", Talk = "click 280 660", Other = "click 390 660";

    [Theory]
    [InlineData(100, Sink, Other, Shower, Talk)]
    [InlineData(50, Sink, Talk)]
    [InlineData(100, Shower, Sink, Talk)]
    [InlineData(50, Shower, Other, Talk)]
    public void ButtonsScoreTheBestEndingReachedOnce(int score, params string[] buttons)
    {
        string log = Run(buttons);

        // Assert.Single also proves there is exactly one END line, whichever ending the order
        // reaches.
        Assert.Equal("Level1ConditionManager: END " + score + " (value 1000)", Assert.Single(log.Split('\n'), l => l.Contains("END")));
    }

    [Fact]
    public void SolutionsStartOverAfterAReport()
    {
        Run(Sink, Talk);

        // A report clears what was chosen, so Talk alone scores nothing until Shower is chosen
        // again.
        Assert.DoesNotContain("END", Run(Talk));
        Assert.Contains("END 50", Run(Shower, Talk));
    }

    [Fact]
    public void AfterAReloadOnlyTheNewSceneListens()
    {
        // Reloads level 2 and runs one frame. A single END line afterwards shows that the replaced
        // panel's manager no longer answers.
        UnityEngine.Application.LoadLevel(2);
        UnityEngine.Engine.Frame();

        Assert.Equal(1, Count(Run(Sink, Talk), "Level1ConditionManager: END 50 (value 1000)"));
    }
}

public class UnclogToiletPanelTests : GameTest
{
    public UnclogToiletPanelTests() : base(3) { }

    [Theory]
    [InlineData("UnclogToiletConditionManager: END 100 (value 1000)", "click 60 660", "click 170 660", "click 280 660", "click 390 660")]
    [InlineData("UnclogToiletConditionManager: END 50 (value 1000)", "click 280 660", "click 500 660", "click 390 660")]
    public void ButtonsScoreTheChore(string report, params string[] buttons)
    {
        Assert.Contains(report, Run(buttons));
    }
}

public class HouseMessageTests : GameTest
{
    public HouseMessageTests() : base(1) { }

    [Theory]
    [InlineData(1, "TakeOutTrashConditionManager: END 33 (value 1000)")]
    [InlineData(3, "TakeOutTrashConditionManager: END 100 (value 1000)")]
    public void TrashThenTalkScoresTheBinsEmptiedOnce(int bins, string report)
    {
        // Each bin takes a click, 2 s to reach it and two more clicks. One emptied bin scores 33
        // and all three score 100.
        Run(ToBathroom, "wait 3");
        for (int i = 1; i <= bins; i++) Run("click @Trash" + i, "wait 2", "click @Trash" + i, "click @Trash" + i);
        string log = Run(ToKitchen, "wait 5", "click @Wife", "wait 2", "click @Wife");

        Assert.Equal(1, Count(log, report));
        Assert.DoesNotContain("TakeOutTrash", Run("click @Wife"));
    }

    [Fact]
    public void EveryListenerOfANameGetsItsMessages()
    {
        Messenger messenger = Singleton<Messenger>.I;
        float timer = Wife.Instance.GetTimer();

        // Dummy angers the wife by 50, while Prepare and Cook reach the table and the stove, which
        // refuse with their usual messages.
        messenger.Dispatch(new Message(null, "Dummy", null));
        messenger.Dispatch(new Message(null, "Prepare", null));
        messenger.Dispatch(new Message(null, "Cook", null));
        string log = Logged;

        Assert.Equal(timer + 50f, Wife.Instance.GetTimer());
        Assert.Contains("U MADE WIEF ANGRY", log);
        Assert.Contains("You have no cooked food to prepare!", log);
        Assert.Contains("No food in inventory!", log);
    }
}
