/// <summary>
/// Direction is the shark's facing, read by SharkController; AxisOptions and JoystickType are plain
/// option lists.
/// </summary>
public enum Direction
{
    Left, Right
}

public enum AxisOptions
{
    Both, Horizontal, Vertical
}

public enum JoystickType
{
    Fixed, Floating, Dynamic
}
