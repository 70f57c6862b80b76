/*
 * Exercises GGTween on a fresh Tweened object in level 2: every tween kind, the ease curves,
 * delays, chaining from a callback, replacement and removal, and missing components. Done counts
 * callbacks. An empty list of MonoBehaviours after a finish shows the tween components removed
 * themselves.
 */
using UnityEngine;
using Xunit;

public class TweenTests : GameTest
{
    private readonly GameObject m_go;

    /// <summary>
    /// xUnit builds a new instance for each test, so m_go and m_callBacks start afresh every time.
    /// </summary>
    public TweenTests() : base(2)
    {
        m_go = new GameObject("Tweened");
    }

    private int m_callBacks;

    private void Done()
    {
        m_callBacks++;
    }

    [Fact]
    public void EveryKindReachesItsEndThenCallsBack()
    {
        TextMesh text = m_go.AddComponent<TextMesh>();
        Light light = m_go.AddComponent<Light>();
        AudioSource source = m_go.AddComponent<AudioSource>();
        Material material = m_go.AddComponent<SpriteRenderer>().material;
        Color grey = new Color(.5f, .5f, .5f, .5f);

        // Eight kinds run together for 1 s. After 1.1 s each is at its end and Done has run once
        // per kind.
        GGTween.TransformPosition(m_go, new Vector3(1, 2, 3), 1f, TweenType.EaseIn, Done);
        GGTween.TransformScale(m_go, new Vector3(2, 2, 2), new Vector3(3, 3, 3), 1f, TweenType.EaseOut, Done);
        GGTween.TransformRotation(m_go, new Vector3(0, 0, 90), false, 1f, TweenType.EaseInOut, Done);
        GGTween.FontColor(m_go, Color.black, grey, 1f, TweenType.Linear, Done);
        GGTween.LightIntensity(m_go, 3f, 1f, TweenType.Linear, Done);
        GGTween.LightColor(m_go, Color.red, 1f, TweenType.Linear, Done);
        GGTween.RendererColor(m_go, Color.green, grey, 1f, TweenType.Linear, Done);
        GGTween.AudioSourceVolume(m_go, 1f, 0.25f, 1f, true, TweenType.Linear, Done);
        Run("wait 1.1");

        Assert.Equal("(1.00, 2.00, 3.00)", m_go.transform.position.ToString());
        Assert.Equal("(3.00, 3.00, 3.00)", m_go.transform.localScale.ToString());
        Assert.Equal(90f, m_go.transform.localEulerAngles.z);
        Assert.Equal(grey, text.color);
        Assert.Equal(3f, light.intensity);
        Assert.Equal(Color.red, light.color);
        Assert.Equal(grey, material.color);
        Assert.Equal(0.25f, source.volume);
        Assert.False(source.isPlaying);
        Assert.Equal(8, m_callBacks);
        Assert.Empty(m_go.GetComponents<MonoBehaviour>());
    }

    [Fact]
    public void AReversedRotationTurnsTheOtherWayToTheEnd()
    {
        // Reversed, the 0 to 90 turn goes the other way: -45 at half time and -90 at the end.
        GGTween.TransformRotation(m_go, Vector3.zero, new Vector3(0, 0, 90), true, 1f, TweenType.Linear);
        Run("wait 0.5");
        Assert.Equal(-45f, m_go.transform.localEulerAngles.z, 1);

        Run("wait 0.6");
        Assert.Equal(-90f, m_go.transform.localEulerAngles.z);
    }

    [Theory]
    [InlineData(TweenType.Linear, 0.5f)]
    [InlineData(TweenType.EaseIn, 0.125f)]
    [InlineData(TweenType.EaseOut, 0.875f)]
    [InlineData(TweenType.EaseInOut, 0.5f)]
    public void EasesShapeTheWay(TweenType type, float atHalfTime)
    {
        // At half of a 1-s move from 0 to 1: Linear 0.5, EaseIn 0.125 (0.5³), EaseOut 0.875 (1 −
        // 0.5³), EaseInOut 0.5.
        GGTween.TransformPosition(m_go, Vector3.zero, new Vector3(1, 0, 0), 1f, type);
        Run("wait 0.5");

        Assert.Equal(atHalfTime, m_go.transform.position.x, 3);
    }

    [Fact]
    public void ADelayHoldsTheStart()
    {
        Light light = m_go.AddComponent<Light>();
        // The trailing 1 delays the start by a second, so intensity is still 0 at 1 s and reaches
        // 1 only by 2.1 s.
        GGTween.LightIntensity(m_go, 0f, 1f, 1f, TweenType.Linear, Done, 1f);
        Run("wait 1");
        Assert.Equal(0f, light.intensity);

        Run("wait 1.1");
        Assert.Equal(1f, light.intensity);
        Assert.Equal(1, m_callBacks);
    }

    [Fact]
    public void ACallBackCanChainTheNextTweenOfTheSameKind()
    {
        TextMesh text = m_go.AddComponent<TextMesh>();
        // The callback starts a second FontColor on the same object. Red's r is 1 after 1.05 s,
        // green is reached 1.1 s later, and Done runs once, for the second tween only.
        GGTween.FontColor(m_go, Color.red, 1f, TweenType.Linear, () => GGTween.FontColor(m_go, Color.green, 1f, TweenType.Linear, Done));
        Run("wait 1.05");
        Assert.Equal(1f, text.color.r, 1);

        Run("wait 1.1");
        Assert.Equal(Color.green, text.color);
        Assert.Equal(1, m_callBacks);
    }

    [Fact]
    public void ANewTweenReplacesTheOldAndRemoveTweensStopsAllWithoutCallBack()
    {
        GameObject child = new GameObject("Child");
        child.transform.parent = m_go.transform;
        // The second position tween replaces the first, so x heads for -1 rather than 5. At 0.5 s
        // x is at -0.5 and the child's scale at 0.5.
        GGTween.TransformPosition(m_go, new Vector3(5, 0, 0), 1f, TweenType.Linear, Done);
        GGTween.TransformPosition(m_go, new Vector3(-1, 0, 0), 1f, TweenType.Linear, Done);
        GGTween.TransformScale(child, Vector3.zero, 1f, TweenType.Linear, Done);
        Run("wait 0.5");
        // Stopping also reaches the child's tween, and neither tween fires Done.
        GGTween.RemoveTweens(m_go);
        Run("wait 1");

        Assert.Equal(-0.5f, m_go.transform.position.x, 2);
        Assert.Equal(0.5f, child.transform.localScale.x, 2);
        Assert.Equal(0, m_callBacks);
    }

    [Fact]
    public void AMissingComponentIsLoggedAndCallsBack()
    {
        // None of the four components exist, so each tween logs its error and calls back within
        // 0.1 s, leaving no tween behind.
        GGTween.FontColor(m_go, Color.red, 1f, TweenType.Linear, Done);
        GGTween.LightColor(m_go, Color.red, 1f, TweenType.Linear, Done);
        GGTween.AudioSourceVolume(m_go, 0f, 1f, false, TweenType.Linear, Done);
        GGTween.RendererColor(m_go, Color.red, 1f, TweenType.Linear, Done);
        Run("wait 0.1");

        Assert.Contains("Error: No TextMesh component found! Must have TextMesh!", Logged);
        Assert.Contains("Error: No Light component found! Must have Light!", Logged);
        Assert.Contains("Error: No AudioSource component found! Must have AudioSource!", Logged);
        Assert.Contains("Error: No Material component found! Must have Material!", Logged);
        Assert.Equal(4, m_callBacks);
        Assert.Empty(m_go.GetComponents<MonoBehaviour>());
    }
}
