/*
 * Tracks why the fight is paused and keeps a fight clock that stops while paused. Each PauseType
 * keeps its own flag, and the fight counts as paused while any flag is true. Only a change in that
 * combined state touches Time.timeScale, the clock and onPause. Init must run before Pause or
 * Resume because it creates the flag table, and it leaves the clock stopped until StartFight.
 * Destroy releases every flag through Resume before dropping the table and listeners.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public enum PauseType
{
    Handle,
    Hit,
    CutScene,
    Smoke
}

public class FightPause
{

    /// <summary>
    /// One flag per pause reason; null before Init and after Destroy, and isPause reports false
    /// while it is null.
    /// </summary>
    private static Dictionary<PauseType, bool> listData;
    private static int startTime;//战斗开始时间
    private static int runTimeInPause;//暂停时已进行时间
    private static bool isPauseFightTime;//是否正在暂停计时
    public static Action<bool> onPause = null;
    public static Action<bool> onPauseHandle;

    /// <summary>
    /// Whole seconds of fight time. Example: start at fixedTime 10 and stop at 25, which stores 15;
    /// restarting at 40 sets startTime to 25, so counting resumes from 15.
    /// </summary>
    public static int runTime
    {
        get
        {
            if (isPauseFightTime)
            {
                return runTimeInPause;
            }
            return (int)Time.fixedTime - startTime;
        }
    }
    public static bool isPause
    {
        get
        {
            if (listData == null)
                return false;
            return listData.ContainsValue(true);
        }
    }

    public static void Init(bool reset)
    {
        if (reset)
        {
            startTime = (int)Time.fixedTime;
        }
        listData = new Dictionary<PauseType, bool>();
        PauseFightTime(true);
    }
    public static void StartFight()
    {
        PauseFightTime(false);
    }

    /// <summary>
    /// 战斗结束后执行
    /// </summary>
    public static void Destroy()
    {
        Resume();
        listData = null;
        onPause = null;
        onPauseHandle = null;
    }


    public static void PauseFightTime(bool pause)
    {
        bool _prev = isPauseFightTime;
        isPauseFightTime = pause;
        if (isPauseFightTime)
        {
            // The snapshot is taken only on the running-to-stopped change, so repeated stop calls
            // keep the first stopped value.
            if (_prev != isPauseFightTime)
            {
                runTimeInPause = (int)Time.fixedTime - startTime;
            }
        }
        else
        {
            startTime = (int)Time.fixedTime - runTimeInPause;
        }
    }

    public static void Pause(bool pause, PauseType type = PauseType.Handle)
    {
        bool _prev = isPause;
        listData[type] = pause;
        // onPauseHandle hears every Handle call, even when the combined pause state stays the
        // same.
        if (type == PauseType.Handle && onPauseHandle != null)
        {
            onPauseHandle(pause);
        }
        if (_prev == isPause)
        {
            return;
        }
        if (isPause)
        {
            Time.timeScale = 0.000001f;
            PauseFightTime(true);
        }
        else
        {
            Time.timeScale = 1;
            PauseFightTime(false);
        }
        if (onPause != null)
            onPause(isPause);
    }

    public static void Resume()
    {
        // Releasing a flag writes to the dictionary, so each scan stops after one release and
        // starts over until no flag is set.
        while (listData.ContainsValue(true))
        {
            foreach (KeyValuePair<PauseType, bool> item in listData)
            {
                if (item.Value)
                {
                    Pause(false, item.Key);
                    break;
                }
            }
        }
    }
}
