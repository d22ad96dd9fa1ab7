using System;

/// <summary>
/// Fires its action once, when the time it was given has been ticked away.
/// </summary>
public class Timer
{
    private float left;
    private Action<ParamTable> action;
    private ParamTable param;

    public static Timer CreateTimer(float seconds, Action<ParamTable> action, ParamTable param)
    {
        return new Timer { left = seconds, action = action, param = param };
    }

    public void Tick(float deltaTime)
    {
        if (action == null)
        {
            return;
        }
        left -= deltaTime;
        if (left <= 0f)
        {
            Action<ParamTable> fire = action;
            action = null;
            fire(param);
        }
    }
}
