/*
 * Holds the enemy spawn schedule of a fight as a list of waves, each split into parts, and steps a
 * (curWave, curPart) cursor through it. InitWaveData builds the schedule by grouping each wave's
 * enemy entries by delay into parts sorted by delay. Next moves the cursor via NextPartId and
 * shows the part's tip if it has one. NextPart then spawns that part's enemies and schedules the
 * next part of the same wave after its delay; the first part of a new wave waits for another
 * outside Next call. When no part remains, a boss has died or the fight has ended, End hands
 * control back to the fight entrance.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Battle;

[System.Serializable]
public class FightRoleWave
{
    //背景音乐
    public string bgm;
    //到达该波将显示的tip  
    public WaveTipVo tip;
    // 生成该波延时
    public float delay;
    //敌人数量
    public int num;
    //偏移量
    public float deviation;
    //角色ID
    public List<FightRoleVo> fightRoleVo = new List<FightRoleVo>();
}
public class FightWaveManager : BaseISingleton<FightWaveManager>
{
    private bool isBossDie = false;

    
    /// <summary>
    /// Static and shared by every manager instance; InitWaveData replaces it and DestroyData sets
    /// it to null, so the accessors need InitWaveData to have run first.
    /// </summary>
    private static List<List<FightRoleWave>> fightRoleWave = new List<List<FightRoleWave>>();

    /// <summary>
    /// Turns false for good once a boss dies through Next or the fight is flagged as ended, which
    /// sends the next Next call to End.
    /// </summary>
    private bool isCanNext
    {
        get
        {
            return !isBossDie&& !GameInfo.isFightEnd;
        }
    }
    /// <summary>
    /// Index of the wave whose part was started last; curPart is the part index inside that wave.
    /// </summary>
    public int curWave { get;private set; }
    public int curPart { get; private set; }
    public int maxWave
    {
        get
        {
            return fightRoleWave.Count;
        }
    }
    void Awake()
    {
        base.Awake();
        curWave = 0;
        curPart = 0;        
    }
    /// <summary>
    /// Sets the cursor directly, so the next Next continues from the part after (wave, part).
    /// </summary>
    public void InitWavePart(int wave,int part)
    {
        curWave = wave;
        curPart = part;
    }
    /// <summary>
    /// Returns [wave, part] of the part after the given one, with wave -1 once the schedule is
    /// exhausted. For waves of 2 and 1 parts: (0,0) gives (0,1), then (1,0), then (-1,0). An input
    /// wave of -1 returns [0,0].
    /// </summary>
    private int[] NextPartId(int wave,int part)
    {
        int[] nextData = new int[2];

        if (wave == -1)
        {
            return nextData;
        }

        nextData[0] = wave;
        nextData[1] = part;

        if (fightRoleWave[wave].Count > part + 1)
        {
            nextData[1]++;
        }
        else
        {
            nextData[1] = 0;   // next part
            if (fightRoleWave.Count > wave + 1)
            {
                nextData[0]++;
            }
            else
            {
                nextData[0] = -1;
            }
        }

        return nextData;
    }

    /// <summary>
    /// 获取对应波数对应节的提示
    /// </summary>
    private WaveTipVo PartTip(int curWave,int curPart)
    {
        FightRoleWave waveData = GetPartData(curWave, curPart);
        return waveData.tip;
    }

    public FightRoleWave GetPartData(int wave,int part)
    {
        // Indices past the end of either list are logged and give null.
        if (fightRoleWave.Count <= wave || fightRoleWave[wave].Count <= part)
        {
            Debug.LogError("获取该节数据错误");
            return null;
        }
        return fightRoleWave[wave][part];
    }
    public FightRoleWave GetCurPartData()
    {
        if (fightRoleWave.Count <= curWave || fightRoleWave[curWave].Count <= curPart)
        {
            Debug.LogError("获取该节数据错误");
            return null;
        }
        return fightRoleWave[curWave][curPart];
    }
    /// <summary>
    /// 波数结束
    /// </summary>
    private void End()
    {
        InGameManager.I.fightEntrance.WaveEnd();
    }
    //进入下一节
    void Next()
    {
        Next(null);
    }
    /// <summary>
    /// r is the role whose death triggered the call, or null when the call comes from a timer.
    /// </summary>
    public void Next(RoleBase r)
    {
        if(r!=null&&r.IsBoss)
        {
            isBossDie = true;
        }
        // While a wave banner is still playing, the call waits for it, a frame at a time.
        if(!FightWaveTip.I.isEnd)
        {
            // The retry runs the parameterless Next, so r is lost on the retry; any boss death has
            // already been recorded above.
            Invoke("Next", 0f);
            return;
        }
        int[] nextWaveData = NextPartId(curWave,curPart);
        // Ends when the cursor runs past the last part or isCanNext is false. This can also happen
        // in the middle of a wave.
        if (nextWaveData[0] == -1 || !isCanNext)//判断所有刷怪是否刷完
        {
            End();
        }
        else
        {
            int oldWave = curWave;
            curWave = nextWaveData[0];
            curPart = nextWaveData[1];

            // The teaching event fires only when the wave index grows, not between parts of one
            // wave.
            if(oldWave <curWave)
            {
                FightTeachManager.OnTarget(FightTeachType.NextWave);
            }            
            if(GameInfo.fightSType.isTower)
            {
                FightTypeTower.SetCurWaveRoleVo(false,curWave, GetPartData(curWave, curPart).fightRoleVo);
            }

            if (FightCopyTopUI.IsValid())
            {
                FightCopyTopUI.I.ViewInfo();
            }

            // None spawns at once. Warning waits for the warning's onEnd. Go, SceneOver, Sneak and
            // Next wait for the banner's end callback. Layer shows its banner and spawns without
            // waiting. A null tip spawns at once.
            WaveTipVo waveTipVo = PartTip(curWave, curPart);
            if (waveTipVo != null)
            {
                switch (waveTipVo.type)
                {
                    case WaveTipType.None:
                        NextPart(r);
                        break;
                    case WaveTipType.Warning:
                        Warning.Init(InGameManager.I.fightEntrance.fightUI.transform);
                        Warning.I.onEnd = () => {
                            NextPart(r);
                        };
                        break;
                    case WaveTipType.Go:
                    case WaveTipType.SceneOver:
                    case WaveTipType.Sneak:
                        FightWaveTip.I.View(waveTipVo, () => {
                            NextPart(r);
                        });
                        break;
                    case WaveTipType.Next:
                        var nextVo = waveTipVo as WaveTipVo_next;
                        // Banner wave numbers are one-based, so the first wave reads 1.
                        nextVo.wave = curWave + 1;
                        FightWaveTip.I.View(waveTipVo, () => {
                            NextPart(r);
                        });
                        break;
                    case WaveTipType.Layer:
                        FightWaveTip.I.View(waveTipVo, null);
                        NextPart(r);
                        break;
                }
            }
            else
            {
                NextPart(r);
            }
        }
    }

    /// <summary>
    /// 开始波数刷怪
    /// </summary>
    private void NextPart(RoleBase r)
    {
        // Drops any pending retry or scheduled Next, so the cursor cannot advance twice for one
        // part.
        CancelInvoke("Next");
        FightRoleWave part = GetPartData(curWave,curPart);
        ForWaveEnemy(part);

        FightSoundManager.PlayBgm(false);

        int[] nextData = NextPartId(curWave, curPart);
        // Only a following part in the same wave is timed here. Crossing into the next wave, or
        // reaching the end, needs an outside Next.
        if (nextData[0] != -1 && nextData[0] == curWave)
        {
            part = GetPartData(nextData[0], nextData[1]);
            // The delay is relative to the previous entry, so it counts from the moment this part
            // spawned.
            Invoke("Next", part.delay);
        }
    }
    /// <summary>
    /// 敌人刷新函数
    /// </summary>
    private void ForWaveEnemy(FightRoleWave list)
    {
        for (int i = 0; i < list.fightRoleVo.Count; i++)
        {
            // The loop index goes along as each enemy's position within the part.
            InGameManager.I.AddEnemy(list.fightRoleVo[i], i);
        }

        InGameManager.instance.fightEntrance.EnemyAppearEndInWave();

    }

    public static void InitWaveData(List<FightWave> _fightWave)
    {
        // Replaces any earlier schedule as a whole; waves keep the order of the input list.
        fightRoleWave = new List<List<FightRoleWave>>();

        int count = _fightWave.Count;
        for (int i = 0; i < count; i++)
        {
            fightRoleWave.Add(FightRoleWaveList(_fightWave[i]));
        }
    }
    private static List<FightRoleWave> FightRoleWaveList(FightWave _list)
    {
        List<FightRoleWave> fightRoleWave = new List<FightRoleWave>();
        List<FightEnemy> listEnemy = new List<FightEnemy>();
        Dictionary<float, FightRoleWave> listRole = new Dictionary<float, FightRoleWave>();
        listEnemy = _list.listEnemy;
        float waveDelay = 0;
        int wCount = 0;
        foreach (FightEnemy data in listEnemy)
        {
            FightRoleWave waveData = null;
            List<FightRoleVo> roleVoList = null;

            // Entries with the same delay value share one part, and their enemies are appended to
            // its list.
            if (!listRole.ContainsKey(data.delay))
            {
                FightRoleWave wt = new FightRoleWave();
                listRole[data.delay] = wt;
                waveData = wt;
                // Stores the delay relative to the previous entry in list order. For entry delays
                // 0, 3, 3, 5 the parts get 0, 3 and 2.
                waveData.delay = data.delay - waveDelay;
                waveData.fightRoleVo = roleVoList = new List<FightRoleVo>();
            }
            else
            {
                waveData = listRole[data.delay];
                roleVoList = waveData.fightRoleVo;
            }
            int n = data.num;
            int count = 0;
            // Creates num role copies for this entry. count is the copy's ordinal, passed with the
            // wave's numEnemy to AppearManager.IsAppear.
            while (n > 0)
            {
                AppearVo avo = new AppearVo();
                avo.isFirst = _list.isFirst;
                FightRoleVo vo = GameInfo.Fe2FightRoleVo(data, "enemy");
                vo.isAppear = AppearManager.IsAppear(vo, avo, count, _list.numEnemy);
                roleVoList.Add(vo);
                // Every created role is also registered in GameInfo.listESafety.
                GameInfo.listESafety.Add(vo);
                n--;
                count++;
            }

            // Only the part holding the wave's first entry gets the wave bgm.
            if (wCount == 0)
            {
                waveData.bgm = _list.bgm;
            }
            // A part keeps the first non-null appearTip among its entries.
            if (waveData.tip == null)
            {
                waveData.tip = data.appearTip;
            }
            waveDelay = data.delay;
            wCount += 1;
        }
        // Parts are ordered by ascending delay, not by the order of the entries.
        ArrayList keys = new ArrayList(listRole.Keys);
        keys.Sort();
        foreach (float temKey in keys)
        {
            fightRoleWave.Add(listRole[temKey]);
        }
        return fightRoleWave;
    }
    public static void DestroyData()
    {
        // After this the static accessors fail until InitWaveData runs again.
        fightRoleWave = null;
    }
}
