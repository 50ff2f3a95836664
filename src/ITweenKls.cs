/// <summary>
/// Declares enums naming one of three axes and two tween event kinds.
/// </summary>
public enum CURRENT_AXIS
{
    X_AXIS,
    Y_AXIS,
    Z_AXIS
}

public enum ITWEEN_EVENT
{
    ON_COMPLETE,
    LOOP
}
