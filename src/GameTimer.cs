using System;

/// <summary>
/// One countdown of the GlobalTimer: the seconds left, told each second, and the listeners of its
/// end.
/// </summary>
public class GameTimer
{
    public event Action<object, object> TimeAfterEndEvent;

    string key;
    int left;
    bool running;
    Action<float, string> onTime;

    public GameTimer(string key)
    {
        this.key = key;
    }

    public void Start(int time, Action<float, string> onTime)
    {
        left = time;
        this.onTime = onTime;
        running = true;
    }

    /// <summary>
    /// One second gone: tells the seconds left, and at 0 stops and tells the end.
    /// </summary>
    public void Tick()
    {
        if (!running)
        {
            return;
        }
        left = Math.Max(left - 1, 0);
        if (left == 0)
        {
            running = false;
        }
        onTime(left, key);
        if (!running && TimeAfterEndEvent != null)
        {
            TimeAfterEndEvent(this, key);
        }
    }
}
