using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's timers by key, on the lasting object: each counts its seconds down on the frame
/// loop, by real time.
/// </summary>
public class GlobalTimer : MonoBehaviour
{
    Dictionary<string, GameTimer> timers = new Dictionary<string, GameTimer>();
    float lastTime = -1f;

    /// <summary>
    /// Starts a countdown of time seconds under key, telling onTime the seconds left once a
    /// second, and 0 at its end. True when the key is new; false when a timer had it already, which
    /// is then started again with this time and onTime, keeping its end listeners.
    /// </summary>
    public bool AddTimer(string key, int time, Action<float, string> onTime)
    {
        GameTimer timer;
        bool isNew = !timers.TryGetValue(key, out timer);
        if (isNew)
        {
            timer = new GameTimer(key);
            timers.Add(key, timer);
        }
        timer.Start(time, onTime);
        return isNew;
    }

    public GameTimer GetTimer(string key)
    {
        GameTimer timer;
        timers.TryGetValue(key, out timer);
        return timer;
    }

    public void CancelTimer(string key)
    {
        timers.Remove(key);
    }

    void Update()
    {
        float now = Time.realtimeSinceStartup;
        if (lastTime < 0f)
        {
            lastTime = now;
        }
        while (now - lastTime >= 1f)
        {
            lastTime += 1f;
            foreach (GameTimer timer in new List<GameTimer>(timers.Values))
            {
                timer.Tick();
            }
        }
    }
}
