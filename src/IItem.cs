/// <summary>
/// Something the player can use: InputController turns a press on it into one of these calls.
/// </summary>
public interface IItem
{
    void OnClick(Message m);

    void OnHold(Message m);

    void OnDrop(Message m);

    void OnPickup(Message m);

    /// <summary>
    /// The item this one holds, or null.
    /// </summary>
    IItem GetItem();
}
