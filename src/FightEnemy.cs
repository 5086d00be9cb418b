using System.Collections.Generic;
using LitJson;
using UnityEngine;

/// <summary>
/// One enemy (or friend, building, trap) of a wave, as the fight data lists it: its base row
/// (eid: base_enemy, or base_pet when isEnemy is 0), its role (that of its base_enemy row unless
/// named), how many, when, where, and its ratios.
/// </summary>
public class FightEnemy
{
    public int eid;
    public bool isEnemy = true;
    public bool keepPro;
    public string urlSwf = string.Empty;
    public AIAtkType ai;
    public AIIdleType aiIdle;
    public float hpR = 1f;
    public float atkR = 1f;
    public float defWR = 1f;
    public float defMR = 1f;
    public float recR = 1f;
    public float size = 1f;
    public int pos;
    public float[] posOffsets;
    public bool boss;
    public bool hpTopBar;
    public float massLowerlimit;
    public float massUpperLimit;
    public int num = 1;
    public float delay;
    public int hpNum = 1;
    public int awards = -1;
    public int change;
    public Property changePro;
    public Vector3 RP;
    public bool isForwardInSrart;
    public List<string> unUseSkills;
    public int buffChange;
    public float[] cameraLimit;
    public float[] limitBorder;
    public bool isInitBeforeWarning;
    public bool cameraAnimator;
    public int part;
    public int partWave;
    public float disForWild;
    public bool dieDisappear;
    public WaveTipVo appearTip;

    public FightEnemy(JsonData d)
    {
        // When a key is absent, each read keeps the field's initializer, so num 1, hpNum 1, awards
        // -1 and the ratios of 1 are the defaults.
        eid = FightJson.Int(d, "eid", eid);
        isEnemy = FightJson.Bool(d, "isEnemy", isEnemy);
        keepPro = FightJson.Bool(d, "keepPro", keepPro);
        urlSwf = FightJson.Str(d, "urlSwf", urlSwf);
        // This needs eid, isEnemy and urlSwf already read. Only an enemy with no urlSwf of its own
        // takes the one on its base_enemy row, so a friend may keep an empty urlSwf, while an
        // enemy's eid must name an existing base_enemy row.
        if (isEnemy && urlSwf == string.Empty)
        {
            urlSwf = Singleton.Instance.DBH.GetBaseData<Base_enemy>(eid).urlSwf;
        }
        ai = (AIAtkType)FightJson.Int(d, "ai", (int)ai);
        aiIdle = (AIIdleType)FightJson.Int(d, "aiIdle", (int)aiIdle);
        hpR = FightJson.Float(d, "hpR", hpR);
        atkR = FightJson.Float(d, "atkR", atkR);
        defWR = FightJson.Float(d, "defWR", defWR);
        defMR = FightJson.Float(d, "defMR", defMR);
        recR = FightJson.Float(d, "recR", recR);
        size = FightJson.Float(d, "size", size);
        pos = FightJson.Int(d, "pos", pos);
        posOffsets = FightJson.Floats(d, "posOffsets");
        boss = FightJson.Bool(d, "boss", boss);
        hpTopBar = FightJson.Bool(d, "hpTopBar", hpTopBar);
        massLowerlimit = FightJson.Float(d, "massLowerlimit", massLowerlimit);
        massUpperLimit = FightJson.Float(d, "massUpperLimit", massUpperLimit);
        num = FightJson.Int(d, "num", num);
        delay = FightJson.Float(d, "delay", delay);
        hpNum = FightJson.Int(d, "hpNum", hpNum);
        awards = FightJson.Int(d, "awards", awards);
        change = FightJson.Int(d, "change", change);
        // Stays null without a "changePro" key.
        if (d.Contains("changePro"))
        {
            changePro = new Property();
            changePro.InitValueFromJson(d["changePro"].ToJson(), string.Empty, false, false);
        }
        float[] rp = FightJson.Floats(d, "RP");
        if (rp != null)
        {
            // Missing y and z become 0, so "RP": [2] gives (2, 0, 0); the array must hold at least
            // one value.
            RP = new Vector3(rp[0], rp.Length > 1 ? rp[1] : 0f, rp.Length > 2 ? rp[2] : 0f);
        }
        isForwardInSrart = FightJson.Bool(d, "isForwardInSrart", isForwardInSrart);
        if (d.Contains("unUseSkills"))
        {
            // Stays null when the key is absent.
            unUseSkills = new List<string>(d["unUseSkills"].ToString().ToArray(',', true, true));
        }
        buffChange = FightJson.Int(d, "buffChange", buffChange);
        cameraLimit = FightJson.Floats(d, "cameraLimit");
        limitBorder = FightJson.Floats(d, "limitBorder");
        isInitBeforeWarning = FightJson.Bool(d, "isInitBeforeWarning", isInitBeforeWarning);
        cameraAnimator = FightJson.Bool(d, "cameraAnimator", cameraAnimator);
        part = FightJson.Int(d, "part", part);
        partWave = FightJson.Int(d, "partWave", partWave);
        disForWild = FightJson.Float(d, "disForWild", disForWild);
        dieDisappear = FightJson.Bool(d, "dieDisappear", dieDisappear);
        if (d.Contains("appearTip"))
        {
            // An object value is passed on as its JSON; any other value is passed on as its
            // string.
            appearTip = FightWaveTip.Json2Vo(d["appearTip"].IsObject ? d["appearTip"].ToJson() : d["appearTip"].ToString());
        }
    }
}
