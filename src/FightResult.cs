/*
 * Maps the buttons on a battle result screen to their labels, their greyed-out tips and their
 * actions. State2Str turns a ResultBtnState into localized text through Language.Get. TipInGrey
 * explains why a disabled button cannot be used. OnResultBtn carries out the pressed button. Most
 * actions store the view to open, and any data for it, in a new GameInfo.fightReturnVo and then
 * call GameInfo.CloseBattleScene. Retry actions call GameInfo.ReFight instead. Every method reads
 * the kind of fight that just ended from the shared GameInfo.fightSType.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

/// <summary>
/// Holds only static helpers; the empty constructor sets no state.
/// </summary>
public class FightResult
{
    public FightResult()
    {
    }

    /// <summary>
    /// Several states share one label. For example, ReFight, ReTower and ReFightBossGuild all use
    /// text 44034, and Tower, Mine, ActiveCopy, ActiveList, Maid and Monster all use 44042.
    /// </summary>
    public static string State2Str(ResultBtnState state)
    {
        // States with no case below, such as Equip, Card, Hero, Pet, Shop and God, return this
        // empty string.
        string text = string.Empty;
        switch (state)
        {
            case ResultBtnState.NextCopy:
                text = Language.Get(44032);
                break;
            case ResultBtnState.Share:
                text = Language.Get(44033);
                break;
            case ResultBtnState.ReFight:
            case ResultBtnState.ReTower:
            case ResultBtnState.ReFightBossGuild:
                text = Language.Get(44034);
                break;
            case ResultBtnState.ToCopy:
                text = Language.Get(44035);
                break;
            case ResultBtnState.ToTownNoData:
            case ResultBtnState.ToTown:
                text = Language.Get(44036);
                break;
            case ResultBtnState.ToLadder:
                text = Language.Get(44037);
                break;
            case ResultBtnState.Bay:
                text = Language.Get(44038);
                break;
            case ResultBtnState.NextTower:
                text = Language.Get(44039);
                break;
            case ResultBtnState.BossGuild:
                text = Language.Get(44040);
                break;
            case ResultBtnState.Guild:
                text = Language.Get(44041);
                break;
            case ResultBtnState.GuildFight:
                text = Language.Get(44079);
                break;
            case ResultBtnState.BossWorld:
                text = Language.Get(25031);
                break;
            case ResultBtnState.Tower:
            case ResultBtnState.Mine:
            case ResultBtnState.ActiveCopy:
            case ResultBtnState.ActiveList:
            case ResultBtnState.Maid:
            case ResultBtnState.Monster:
                text = Language.Get(44042);
                break;
        }

        return text;
    }

    /// <summary>
    /// Only copy fights and guild boss fights are handled; any other fight kind shows nothing. For
    /// copy fights it reruns the same isCanFight check, with the same arguments, that OnResultBtn
    /// would run for the button, and leaves any message to that check.
    /// </summary>
    public static void TipInGrey(BtnData data)
    {
        if (GameInfo.fightSType.isCopy)
        {
            FightStartCommon fightStartCommon = GameInfo.fightSType.fightStartCommon;
            // Activity stages only react to ReFight, checked against the current stage id.
            if (fightStartCommon.isAct)
            {
                if (data.state == ResultBtnState.ReFight)
                {
                    Panel_ReadyFightAct.isCanFight(fightStartCommon.id, true);
                }
            }
            else
            {
                // While isPassAll(2, 1) is false, a type 1 stage in part 1 or 2 shows tip 44043
                // and returns before either retry check runs.
                User_copy section = DataPort.copy.GetSection(fightStartCommon.id);
                bool chapterOfPass = DataPort.copy.isPassAll(2, 1);
                if (!chapterOfPass && section.baseData.type == 1 && (section.baseData.part == 1 || section.baseData.part == 2))
                {
                    DataPort.tip.ViewSys(Language.Get(44043), false);
                    return;
                }

                if (data.state == ResultBtnState.ReFight)
                {
                    Panel_ReadyFight.isCanFight(fightStartCommon.id, true);
                }

                if (data.state == ResultBtnState.NextCopy)
                {
                    // NextCopy checks nextPass, the stage after the current one, not the current
                    // id.
                    Panel_ReadyFight.isCanFight(fightStartCommon.nextPass, true);
                }
            }
        }
        else if (GameInfo.fightSType.isBossGuild)
        {
            // Guild boss retries always get the fixed tip 44044 here, with no further check.
            if (data.state == ResultBtnState.ReFightBossGuild)
            {
                DataPort.tip.ViewSys(Language.Get(44044), false);
            }
        }
    }


    /// <summary>
    /// Each case that leaves the battle builds a fresh FightReturnVo, so no view name or data from
    /// an earlier fight carries over into the next view. Share does nothing, and states with no
    /// case here do nothing either.
    /// </summary>
    public static void OnResultBtn(ResultBtnState state)
    {

        switch (state)
        {
            case ResultBtnState.ToTownNoData:
            case ResultBtnState.ToTown:
                // ToTown queues the user_mission and user_copy tables through
                // SocketController.AddGetDbData. ToTownNoData skips this step and is otherwise
                // identical.
                if (state == ResultBtnState.ToTown)
                {
                    SocketController.AddGetDbData(new string[]
                    {
                        "user_mission",
                        "user_copy"
                    });
                }
                
                GameInfo.fightReturnVo = new FightReturnVo();
                // Unlike every other return case, the view name here is empty, so no specific view
                // is named.
                GameInfo.fightReturnVo.viewName = string.Empty;
                GameInfo.CloseBattleScene(false);
                break;
            case ResultBtnState.ReFight:
                int id;
                FightStartCommon fightStartCommon = GameInfo.fightSType.fightStartCommon;
                bool isAct;
                // A retry is only expected after a copy fight. Other fight kinds log an error and
                // carry on with id 0, treated as a non-activity stage.
                if (GameInfo.fightSType.isCopy)
                {
                    isAct = fightStartCommon.isAct;
                    id = fightStartCommon.id;
                }
                else
                {
                    id = 0;
                    isAct = false;
                    UnityEngine.Debug.LogError("再次挑战出错");
                }

                if (!isAct)
                {
                    // The server call runs only if isCanFight passes for the same stage.
                    if (Panel_ReadyFight.isCanFight(id, true))
                    {
                        DataPort.copy.GoFightApi(id, delegate(JsonData p)
                        {
                            int myFight = 0;
                            // The reply may carry an FT value, which is parsed and passed to
                            // ReFight as the fight value. When FT is absent, 0 is passed.
                            if (((IDictionary)p).Contains("FT"))
                            {
                                myFight = int.Parse(p["FT"].ToString());
                            }

                            GameInfo.ReFight(DataPort.copy.GetSection(id), myFight);
                        });
                    }
                }
                else if (Panel_ReadyFightAct.isCanFight(id, true))
                {
                    // Activity stages ignore the reply and reuse myFight from the fight that just
                    // ended.
                    DataPort.copyAct.GoFightApi(id, delegate(JsonData p)
                    {
                        GameInfo.ReFight(DataPort.copyAct.GetSection(id), fightStartCommon.myFight);
                    });
                }

                break;
            case ResultBtnState.ToCopy:
                GameInfo.fightReturnVo = new FightReturnVo();
                GameInfo.fightReturnVo.viewName = "CopySelect";
                GameInfo.CloseBattleScene(false);
                break;
            case ResultBtnState.Share:
                break;
            case ResultBtnState.ToLadder:
                GameInfo.fightReturnVo = new FightReturnVo();
                GameInfo.fightReturnVo.viewName = "Ladder";
                GameInfo.CloseBattleScene(false);
                break;
            case ResultBtnState.NextCopy:
                // NextCopy acts only after a non-activity copy fight; otherwise it does nothing.
                if (GameInfo.fightSType.isCopy)
                {
                    FightStartCommon fightStartCommon2 = GameInfo.fightSType.fightStartCommon;
                    if (!fightStartCommon2.isAct)
                    {
                        GameInfo.fightReturnVo = new FightReturnVo();
                        GameInfo.fightReturnVo.viewName = "CopySelect";
                        Vo_CellCopy vo_CellCopy = new Vo_CellCopy(DataPort.copy.GetSection(fightStartCommon2.nextPass));
                        vo_CellCopy.isFightClick = true;
                        // Opens ReadyFight directly for the next stage, with isFightClick set on
                        // its cell, and does not call CloseBattleScene. fightReturnVo is still set
                        // to CopySelect beforehand.
                        MainController.directOpen("ReadyFight", null, vo_CellCopy);
                    }
                }

                break;
            case ResultBtnState.Equip:
                GameInfo.fightReturnVo = new FightReturnVo();
                GameInfo.fightReturnVo.viewName = "HeroUpgradeMainRole";
                // Equip differs from Hero only in passing HeroUpgradeOpenType.EQUIP as the view
                // data.
                GameInfo.fightReturnVo.data = HeroUpgradeOpenType.EQUIP;
                GameInfo.CloseBattleScene(false);
                break;
            case ResultBtnState.Card:
                GameInfo.fightReturnVo = new FightReturnVo();
                GameInfo.fightReturnVo.viewName = "ChouCardV2";
                GameInfo.CloseBattleScene(false);
                break;
            case ResultBtnState.Hero:
                GameInfo.fightReturnVo = new FightReturnVo();
                GameInfo.fightReturnVo.viewName = "HeroUpgradeMainRole";
                GameInfo.CloseBattleScene(false);
                break;
            case ResultBtnState.God:
            case ResultBtnState.Rune:
            {
                GameInfo.fightReturnVo = new FightReturnVo();
                // Picks the pet for the HeroPet view. It takes the first non-role pet in the
                // normal formation, or else the first non-role pet in GetPetSort order. If neither
                // list has one, userPet stays null and is passed as is.
                List<User_pet> userPetsInPosition = DataPort.pet.GetUserPetsInPosition(FormationType.NORMAL);
                User_pet userPet = null;
                foreach (User_pet current in userPetsInPosition)
                {
                    if (!current.IsRole())
                    {
                        userPet = current;
                        break;
                    }
                }

                if (userPet == null)
                {
                    List<HeroPetCardSort> petSort = DataPort.pet.GetPetSort();
                    foreach (HeroPetCardSort current2 in petSort)
                    {
                        if (!current2.userPet.IsRole())
                        {
                            userPet = current2.userPet;
                            break;
                        }
                    }
                }

                HeroPetData heroPetData = new HeroPetData();
                heroPetData.userPet = userPet;
                // God opens the HeroPet view on tab 3, and Rune opens it on tab 1.
                switch (state)
                {
                    case ResultBtnState.God:
                        heroPetData.selectTab = 3;
                        break;
                    case ResultBtnState.Rune:
                        heroPetData.selectTab = 1;
                        break;
                }

                GameInfo.fightReturnVo.viewName = "HeroPet";
                GameInfo.fightReturnVo.data = heroPetData;
                GameInfo.CloseBattleScene(false);
                break;
            }
            case ResultBtnState.Pet:
                GameInfo.fightReturnVo = new FightReturnVo();
                GameInfo.fightReturnVo.viewName = "HeroPet";
                GameInfo.CloseBattleScene(false);
                break;
            case ResultBtnState.Shop:
                GameInfo.fightReturnVo = new FightReturnVo();
                GameInfo.fightReturnVo.viewName = "Exchange";
                GameInfo.CloseBattleScene(false);
                break;
            case ResultBtnState.Maid:
                GameInfo.fightReturnVo = new FightReturnVo();
                GameInfo.fightReturnVo.viewName = "MaidLive2D";
                GameInfo.fightReturnVo.data = new MaidOpenVO(1, false);
                GameInfo.CloseBattleScene(false);
                break;
            case ResultBtnState.ReTower:
            case ResultBtnState.NextTower:
                GameInfo.fightReturnVo = new FightReturnVo();
                // When MainController.IsCopyClickAct is set, the return goes through CopySelect,
                // which is told to open TowerPanel. Otherwise TowerPanel opens directly.
                if (MainController.IsCopyClickAct)
                {
                    GameInfo.fightReturnVo.viewName = "CopySelect";
                    OrderActivCopyVo orderActivCopyVo2 = new OrderActivCopyVo();
                    orderActivCopyVo2.openViewName = "TowerPanel";
                    GameInfo.fightReturnVo.data = new Vo_CopySelect(orderActivCopyVo2);
                }
                else
                {
                    GameInfo.fightReturnVo.viewName = "TowerPanel";
                }

                // Shows the tower formation under the transform of the object tagged Canvas. This
                // case does not call CloseBattleScene.
                TowerUI.TowerFormation.ShowTowerFormat(GameObject.FindWithTag("Canvas").transform);
                break;
            case ResultBtnState.ActiveCopy:
            case ResultBtnState.ActiveList:
            case ResultBtnState.Tower:
            case ResultBtnState.Mine:
            {
                GameInfo.fightReturnVo = new FightReturnVo();
                string text;
                // obj stays null except in the ActiveCopy case, where it holds the chapter for the
                // activity part.
                object obj = null;
                switch (state)
                {
                    case ResultBtnState.Tower:
                        text = "TowerPanel";
                        break;
                    case ResultBtnState.Mine:
                        text = "CopyActiv_dig";
                        break;
                    case ResultBtnState.ActiveCopy:
                    {
                        User_copyActivity user_copyActivity =
                            GameInfo.fightSType.fightStartCommon.data as User_copyActivity;
                        text = "CopyActivList";
                        // Parts 1 to 3 open CopyActivList with the chapter for that part. Part 4
                        // opens CopyActivList_boar instead. Any other part keeps CopyActivList
                        // with null data.
                        switch (user_copyActivity.baseData.part)
                        {
                            case 1:
                                obj = DataPort.copyAct.GetCopyNumBuyChapter(1);
                                break;
                            case 2:
                                obj = DataPort.copyAct.GetCopyNumBuyChapter(2);
                                break;
                            case 3:
                                obj = DataPort.copyAct.GetCopyNumBuyChapter(3);
                                break;
                            case 4:
                                text = "CopyActivList_boar";
                                obj = DataPort.copyAct.GetCopyNumBuyChapter(4);
                                break;
                        }

                        break;
                    }
                    case ResultBtnState.ActiveList:
                        text = "CopyActivList";
                        break;
                    default:
                        text = "CopyActivList";
                        break;
                }

                // This uses the same routing as the tower case. When IsCopyClickAct is set,
                // CopySelect receives the view name and data through an OrderActivCopyVo;
                // otherwise they go straight into fightReturnVo.
                if (MainController.IsCopyClickAct)
                {
                    GameInfo.fightReturnVo.viewName = "CopySelect";
                    OrderActivCopyVo orderActivCopyVo = new OrderActivCopyVo();
                    orderActivCopyVo.openViewName = text;
                    orderActivCopyVo.openViewData = obj;
                    GameInfo.fightReturnVo.data = new Vo_CopySelect(orderActivCopyVo);
                }
                else
                {
                    GameInfo.fightReturnVo.viewName = text;
                    GameInfo.fightReturnVo.data = obj;
                }

                GameInfo.CloseBattleScene(false);
                break;
            }
            case ResultBtnState.Bay:
                GameInfo.fightReturnVo = new FightReturnVo();
                GameInfo.fightReturnVo.viewName = "GulfTreasureBack";
                GameInfo.CloseBattleScene(false);
                break;
            case ResultBtnState.ReFightBossGuild:
                // Retries the guild boss with the start data of the fight that just ended. No
                // return view is set and the battle scene is not closed.
                GameInfo.ReFight(GameInfo.fightSType.fightStartBossGuild);
                break;
            case ResultBtnState.BossGuild:
                GameInfo.fightReturnVo = new FightReturnVo();
                GameInfo.fightReturnVo.viewName = "GuildMain";
                // BossGuild and GuildFight both return to GuildMain, each with a GuildJumpVo
                // naming the sub-view to open. Guild passes no data.
                GameInfo.fightReturnVo.data = new GuildJumpVo("GuildBoss", null);
                GameInfo.CloseBattleScene(false);
                break;
            case ResultBtnState.Guild:
                GameInfo.fightReturnVo = new FightReturnVo();
                GameInfo.fightReturnVo.viewName = "GuildMain";
                GameInfo.CloseBattleScene(false);
                break;
            case ResultBtnState.GuildFight:
                GameInfo.fightReturnVo = new FightReturnVo();
                GameInfo.fightReturnVo.viewName = "GuildMain";
                GameInfo.fightReturnVo.data = new GuildJumpVo("GuildFightList", null);
                GameInfo.CloseBattleScene(false);
                break;
            case ResultBtnState.Monster:
                FightStartMonster fightStartMonster = GameInfo.fightSType.fightStartMonster;
                GameInfo.fightReturnVo = new FightReturnVo();
                GameInfo.fightReturnVo.viewName = "MonsterCard";
                // The MonsterCard view receives the chapter for the part of the monster fight that
                // just ended.
                GameInfo.fightReturnVo.data = DataPort.monsterC.GetCopyBuyChapter(fightStartMonster.part);
                GameInfo.CloseBattleScene(false);
                break;
            case ResultBtnState.BossWorld:
                GameInfo.fightReturnVo = new FightReturnVo();
                GameInfo.fightReturnVo.viewName = "WorldBoss";
                GameInfo.CloseBattleScene(false);
                break;
        }
    }
}
