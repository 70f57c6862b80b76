/*
 * Drives level 1 through GameTest's Run, whose script lines click or hold the item named after @,
 * or wait some seconds. It then reads the stove and wife labels, the player's Inventory, the log
 * text and Wife.Instance's timer. Cook is the shared setup: TakeFood, click the stove, wait, then
 * hold it for a given time.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ItemTests : GameTest
{
    public ItemTests() : base(1) { }

    private Inventory Inventory
    {
        get { return Find("Player").GetComponent<Inventory>(); }
    }

    private static string Label(string item)
    {
        return Find(item).GetComponentInChildren<TextMesh>().text;
    }

    private string Cook(float seconds)
    {
        TakeFood();
        Run("click @Stove", "wait 1", "hold @Stove " + seconds);
        return Label("Stove");
    }

    [Fact]
    public void ALongPressOnTheFridgeTakesItsFood()
    {
        TakeFood();

        Assert.IsType<ItemFood>(Inventory.GetItem());
        Assert.Equal("Steak", Find("InventoryText").GetComponent<Text>().text);
    }

    [Fact]
    public void HoldingTheStoveCooksAndItsLabelFadesInAndOut()
    {
        // 4.75 s of holding gives the 100% peak of the quality window, which the theory below
        // samples on both sides.
        Assert.Equal("100%", Cook(4.75f));
        Assert.Equal(FoodState.Cooked, ((ItemFood)Inventory.GetItem()).m_foodState);
        TextMesh label = Find("Stove").GetComponentInChildren<TextMesh>();
        Run("wait 2");
        Assert.Equal(1f, label.color.a, 2);
        Run("wait 2.1");
        Assert.Equal(0f, label.color.a);
    }

    /// <summary>
    /// Quality climbs to 50% by 2.5 s, peaks at 4.75 s, falls to 46% at 5.25 s and is 0% by 7 s.
    /// </summary>
    [Theory]
    [InlineData(2.5f, "50%")]
    [InlineData(5.25f, "46%")]
    [InlineData(7f, "0%")]
    public void QualityRisesToTheWindowThenFalls(float seconds, string label)
    {
        Assert.Equal(label, Cook(seconds));
    }

    /// <summary>
    /// A 100% serving adds nothing beyond the wife's own growth, while a 50% one adds 74.4. The 1.5
    /// × 1.05 term is that 1.5-per-second growth over the roughly 1.05 s the clicks and the wait
    /// take.
    /// </summary>
    [Theory]
    [InlineData(4.75f, "SO GOOD", 0f)]
    [InlineData(2.5f, "WEW", 74.4f)]
    public void ServingCookedFoodFeedsTheWife(float seconds, string text, float added)
    {
        Cook(seconds);
        float timer = Wife.Instance.GetTimer();
        Run("click @Table", "wait 1", "click @Table");

        Assert.Null(Inventory.GetItem());
        Assert.Equal(text, Label("Wife"));
        Assert.Equal(timer + 1.5f * 1.05f + added, Wife.Instance.GetTimer(), 1);
    }

    [Fact]
    public void RefusalsSayWhy()
    {
        Assert.Contains("No food in inventory!", Run("click @Stove", "wait 4", "hold @Stove 1"));
        Assert.Contains("You have no cooked food to prepare!", Run("click @Table", "wait 1", "click @Table"));
        TakeFood();
        Assert.Contains("Cook the food first!", Run("click @Table", "wait 3", "click @Table"));
        Inventory.AddItem(Find("Dummy").GetComponent<ItemDummy>());
        Assert.Contains("Already have item in inventory.", Logged);
        Assert.Contains("Already cooked!", Run("click @Stove", "wait 1", "hold @Stove 1", "hold @Stove 1"));
        Run("click @Table", "wait 1", "click @Table");
        TakeFood();
        Assert.Contains("There is food on the table!", Run("click @Table", "wait 3", "click @Table"));
    }

    [Fact]
    public void ClicksReachTheItemThePlayerStandsAt()
    {
        Run(ToBathroom, "wait 3");
        string log = Run("click @Sink", "wait 2", "click @Sink", "click @Trash1", "wait 2", "click @Trash1", "click @Trash1");
        log += Run(ToKitchen, "wait 5", "click @Wife", "wait 2", "click @Wife");

        Assert.Contains("ItemSink: OnClick", log);
        Assert.Equal("trash_empty", Find("Trash1").GetComponent<SpriteRenderer>().sprite.name);
        Assert.Contains("Level1ConditionManager: END 50 (value 1000)", log);
        Assert.Contains("TakeOutTrashConditionManager: END 33 (value 1000)", log);
        Assert.DoesNotContain("OnClick", Run("click @Dummy"));
    }

    [Fact]
    public void HoldingCallsOnHoldPastHalfASecondThenDropsWhatIsHeld()
    {
        string log = Run("click @Wife", "wait 3", "hold @Wife 1");
        Assert.DoesNotContain("OnDrop", log);
        TakeFood();
        log = Run("click @Wife", "wait 3", "hold @Wife 1");

        // About 30 of the 60 frames in a 1-s hold fall past the half-second threshold, hence 30 to
        // 32 OnHold lines.
        Assert.InRange(Count(log, "Wife: OnHold"), 30, 32);
        Assert.Contains("InputController: OnDrop\nWife: OnDrop", log);
    }

    [Fact]
    public void TheWifesAngerGrowsBySumOfHerStatesAndStopsAt200()
    {
        float timer = Wife.Instance.GetTimer();
        Run("wait 2");
        // Her two states add 1 and 0.5, so 2 s adds 3.
        Assert.Equal(timer + 3f, Wife.Instance.GetTimer(), 2);

        Run("click @Dummy", "wait 2");
        timer = Wife.Instance.GetTimer();
        Run("click @Dummy");
        // A dummy click adds 50, plus 1.5 per second over the two frames the click takes: 1.5 × 2
        // / 60 = 0.05.
        Assert.Equal(timer + 50f + 1.5f * 2 / 60, Wife.Instance.GetTimer(), 2);
        Run("click @Dummy", "click @Dummy", "click @Dummy");
        // Three more clicks would pass 200, but the timer stops there.
        Assert.Equal(200f, Wife.Instance.GetTimer());
    }
}
