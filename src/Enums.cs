public enum FoodState
{
    Raw,
    Cooked
}

/// <summary>
/// Eases of GGTween, in the order of its table.
/// </summary>
public enum TweenType
{
    Linear,
    EaseIn,
    EaseOut,
    EaseInOut
}

public enum StateType
{
}
