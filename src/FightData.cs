using System.Collections.Generic;
using LitJson;

/// <summary>
/// One fight of a stage: its waves ("wave"), traps ("trap"), things ("thing"), the drops its enemies
/// name by index ("awards"), scene, tune ("bgm") and camera settings.
/// </summary>
public class FightData
{
    public List<FightWave> listWave = new List<FightWave>();
    public List<FightTrap> listTrap = new List<FightTrap>();
    /// <summary>
    /// Stays null when the data has no "thing" key, unlike the lists above, which start empty.
    /// </summary>
    public List<FightThing> listThing;
    public List<FightChange> listChange = new List<FightChange>();
    public RoleAppearPos rolePos = RoleAppearPos.Middle;
    public bool startZoom = true;
    public bool isCameraLockEnemy = true;
    public string scene = string.Empty;
    public string bgm = string.Empty;
    public List<string> resources;
    public List<string> awards;
    public SceneAppearVo sceneAppearVo;

    public FightData(JsonData d)
    {
        // A missing key leaves its list empty.
        for (int i = 0; d.Contains("wave") && i < d["wave"].Count; i++)
        {
            listWave.Add(new FightWave(d["wave"][i]));
        }
        for (int i = 0; d.Contains("trap") && i < d["trap"].Count; i++)
        {
            listTrap.Add(new FightTrap(d["trap"][i]));
        }
        if (d.Contains("thing"))
        {
            listThing = new List<FightThing>();
            for (int i = 0; i < d["thing"].Count; i++)
            {
                listThing.Add(new FightThing(d["thing"][i]));
            }
        }
        for (int i = 0; d.Contains("change") && i < d["change"].Count; i++)
        {
            listChange.Add(new FightChange(d["change"][i]));
        }
        // When a key is absent, each read keeps the field's initial value, so those initializers
        // are the data's defaults.
        rolePos = (RoleAppearPos)FightJson.Int(d, "rolePos", (int)rolePos);
        startZoom = FightJson.Bool(d, "startZoom", startZoom);
        isCameraLockEnemy = FightJson.Bool(d, "isCameraLockEnemy", isCameraLockEnemy);
        scene = FightJson.Str(d, "scene", scene);
        bgm = FightJson.Str(d, "bgm", bgm);
        if (d.Contains("resources"))
        {
            // resources and awards stay null when their keys are absent.
            resources = new List<string>(d["resources"].ToString().ToArray(',', true, true));
        }
        if (d.Contains("awards"))
        {
            awards = new List<string>();
            for (int i = 0; i < d["awards"].Count; i++)
            {
                awards.Add(d["awards"][i].ToString());
            }
        }
        if (d.Contains("cameraAnimator"))
        {
            // Exists only when cameraAnimator is present, and carries only that value.
            sceneAppearVo = new SceneAppearVo();
            sceneAppearVo.cameraAnimator = d["cameraAnimator"].ToString();
        }
    }

    public bool haveBoss
    {
        // True when any wave has a boss; false when there are no waves.
        get { return listWave.Exists(w => w.haveBoss); }
    }
}
