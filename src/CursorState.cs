/// <summary>
/// Three cursor states: empty, able to grab, and moving a totem.
/// </summary>
public enum CursorState
{
    EMPTY,
    CAN_GRAB,
    MOVE_TOTEM,
}
