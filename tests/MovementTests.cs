/*
 * Checks level 1 movement, camera moves, the fade, the darkness key and the restart key. Each test
 * runs GameTest scripts of clicks at screen points, waits and key holds. It then reads the
 * player's position, its animation name and where Camera.main stands.
 */
using UnityEngine;
using Xunit;

public class MovementTests : GameTest
{
    public MovementTests() : base(1) { }

    private static Transform Player
    {
        get { return Find("Player").transform; }
    }

    private static string Animation
    {
        get { return Find("Player").GetComponent<SkeletonAnimation>().AnimationName; }
    }

    private static Vector3 CameraAt
    {
        get { return Camera.main.transform.position; }
    }

    [Fact]
    public void AClickWhereNoItemIsWalksThereOnTheFloor()
    {
        Run("click 430 300", "wait 0.5");
        Assert.Equal("walk", Animation);
        // Walking left at 4 units a second for the 31 frames of the click and the wait gives x = 7
        // − 4 × 31/60 ≈ 4.93.
        Assert.Equal(7f - 4f * 31 / 60, Player.position.x, 2);

        Run("wait 3");
        Assert.Equal("idle", Animation);
        // The click at screen (430, 300) ends at world x -3.5, on the floor at y -4.
        Assert.Equal("(-3.50, -4.00, -1.00)", Player.position.ToString());
    }

    [Fact]
    public void EnteringARoomsBackgroundMovesTheCameraOverIt()
    {
        // At y 8 the player's box lies inside the bathroom background centred at 12, so one frame
        // moves the camera there.
        Player.position = new Vector3(0f, 8f, -1f);
        Run("wait 0.1");

        Assert.Equal("(0.00, 12.00, -10.00)", CameraAt.ToString());
    }

    [Fact]
    public void PortalsLeadToTheOtherFloorAndBack()
    {
        Run(ToBathroom, "wait 1.5");
        Assert.Equal("(0.00, 12.00, -10.00)", CameraAt.ToString());
        Assert.Equal("(-7.00, 8.00, -1.00)", Player.position.ToString());
        Assert.Equal("idle", Animation);

        Run("wait 0.5", "click @Sink", "wait 1");
        Assert.Equal("(-4.50, 8.00, -1.00)", Player.position.ToString());

        Run(ToKitchen, "wait 2");
        Assert.Equal("(0.00, 0.00, -10.00)", CameraAt.ToString());
        Assert.Equal("(7.00, -4.00, -1.00)", Player.position.ToString());
    }

    [Fact]
    public void FadingRunsTheActionAtFullColourAndIgnoresCallsMeanwhile()
    {
        int first = 0, second = 0;
        AutoFade.FadeInOut(0.5f, 0.5f, Color.black, () => first++);
        AutoFade.FadeInOut(0.5f, 0.5f, Color.black, () => second++);
        // At 0.45 s alpha is still below 1, so neither action has run. The second call came
        // mid-fade and was dropped.
        Run("wait 0.45");
        Assert.Equal(0, first);

        Run("wait 0.1");
        // This call lands during the fade back and is dropped as well.
        AutoFade.FadeInOut(0.5f, 0.5f, Color.black, () => second++);
        Run("wait 2");
        Assert.Equal(1, first);
        Assert.Equal(0, second);
    }

    [Fact]
    public void KeyEDarkensTheRoomAndLightsItAgain()
    {
        SpriteRenderer overlay = Find("Dark").GetComponent<SpriteRenderer>();

        Run("key E 0.2");
        Assert.True(overlay.enabled);
        Run("key E 0.2");
        Assert.False(overlay.enabled);
    }

    [Fact]
    public void HoldingROneSecondRestartsTheHouse()
    {
        TakeFood();
        GameObject player = Find("Player");

        // Two separate 0.6-s holds never reach a full second, so the same player stays.
        Run("key R 0.6", "key R 0.6", "wait 1");
        Assert.Same(player, Find("Player"));

        Run("key R 1.1", "wait 1");
        Assert.NotSame(player, Find("Player"));
        Assert.False(Find("Player").GetComponent<Inventory>().HasItem());
        Assert.InRange(Wife.Instance.GetTimer(), 0f, 1.5f);
        Assert.Equal("(0.00, 0.00, -10.00)", CameraAt.ToString());
    }
}
