/*
 * Shows the tip for attacking another user's maid and starts the fight. OnBeforEnter first clears
 * the labels. It then sums the fight power of the pets placed in the maid formation and takes the
 * TipKillVo that MaidTipManage.ShowKill passed in. SnatchMaidCB reads the server reply inside that
 * TipKillVo: the opponent, the award string and the reward deductions. updataUI then fills the
 * panel. onClickFight checks the maid formation and then GoFight calls Maid.MaidFightStart, whose
 * reply MaidFightStartCB turns into a FightStartMaid before loading the battle scene. userFriend
 * and myPower are set on entry and reused when the battle starts, so entry must run first.
 */
using LitJson;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Maid
{
    public class MaidTipKill : MonoBehaviour
    {
        [SerializeField]
        private Text txt_name;

        [SerializeField]
        private Text txt_lv;

        [SerializeField]
        private Text txt_power;

        [SerializeField]
        private Text txt_gold;

        [SerializeField]
        private Text txt_gift;

        [SerializeField]
        private Text txt_box;

        [SerializeField]
        private Text txt_powerMy;

        [SerializeField]
        private GameObject[] contPets;

        /// <summary>
        /// Opponent built from the otherUser entry of the reply. Its name, level, fight and pets
        /// feed both the panel and the battle setup.
        /// </summary>
        private User_maidOut userFriend;

        /// <summary>
        /// Raw award string from the reply. DataPort.maid.getAward splits it into the gold, gift
        /// and box texts.
        /// </summary>
        private string award;

        /// <summary>
        /// One cell per contPets slot. updataUI creates them on first need and reuses them on later
        /// entries. OnDestroy clears them.
        /// </summary>
        private List<CommonCell> listCell;

        private TipKillVo tipVo;

        /// <summary>
        /// Server time of the last accepted fight request, used to space requests at least 6
        /// seconds apart.
        /// </summary>
        private int currTime;

        /// <summary>
        /// Stays -1 until OnBeforEnter copies the target ouid from the TipKillVo. GoFight sends it
        /// as ouid.
        /// </summary>
        private int oid = -1;

        /// <summary>
        /// Deduction texts stay "0" unless the reply carries maidSubAward. A positive value gets a
        /// leading plus, and any value other than "0" is shown in red.
        /// </summary>
        private string subGold = "0";

        private string subGift = "0";

        private string subBox = "0";

        /// <summary>
        /// Own maid-formation power, computed on entry and handed to the battle as myFight.
        /// </summary>
        private XorInt myPower;

        public MaidTipKill()
        {
        }

        /// <summary>
        /// Hides this tip before opening the formation screen, so the tip does not remain over it.
        /// </summary>
        private void ClickFormat()
        {
            this.OnClickClose();
            PanelMaidOut.instance.onClickFormat();
        }

        private void GoFight()
        {
            if (!PanelMaidOut.isCanFight())
            {
                return;
            }
            // Example: last request at 100 and now 104 gives 4 < 6, so the request is refused with
            // a message. At 106 it goes through and currTime becomes 106.
            if (Singleton.Instance.curServerTime - this.currTime < 6)
            {
                DataPort.tip.ViewSys(Language.Get(10, null), false);
                return;
            }
            this.currTime = Singleton.Instance.curServerTime;
            JsonData jsonData = new JsonData();
            jsonData["ouid"] = this.oid;
            SocketController.api("Maid.MaidFightStart", jsonData, new Action<JsonData>(this.MaidFightStartCB), true);
        }

        private void MaidFightStartCB(JsonData obj)
        {
            // outnum is optional. Without it the battle starts with outNum 0.
            int outNum = 0;
            if (((IDictionary)obj).Contains("outnum"))
            {
                outNum = (int)obj["outnum"];
            }
            FightPlayerVO fightPlayerVO = null;
            if (((IDictionary)obj).Contains("players"))
            {
                JsonData players = obj["players"];
                fightPlayerVO = new FightPlayerVO();
                // Each entry of players is passed to the same FightPlayerVO with the maid start
                // type. Its listUserPets later becomes the enemy list.
                for (int i = 0; i < players.Count; i++)
                {
                    fightPlayerVO.SetData(players[i], FightStartTypeEnum.Maid);
                }
            }
            // A reply without players gives no enemy data, so only a message is shown and no
            // battle loads.
            if (fightPlayerVO == null)
            {
                DataPort.tip.ViewSys(Language.Get(31049, null), false);
                return;
            }
            FightStartMaid fightStartMaid = new FightStartMaid()
            {
                pets = DataPort.pet.GetUserPetsInPosition(FormationType.MAID),
                pauseTitle = Language.Get(31050, null),
                mName = DataPort.user.data.name,
                enemyFight = this.userFriend.fight,
                eName = this.userFriend.name
            };
            User_ride userRidesInMaid = DataPort.ride.GetUserRidesInMaid();
            // The ride id is 0 when no ride is assigned to the maid formation.
            fightStartMaid.rid = (userRidesInMaid != null ? userRidesInMaid.BaseRide.id : 0);
            fightStartMaid.enemy = fightPlayerVO.listUserPets;
            fightStartMaid.myFight = (int)this.myPower;
            fightStartMaid.outNum = outNum;
            GameInfo.LoadBattleScene(fightStartMaid);
        }

        public void OnBeforEnter()
        {
            this.subGold = "0";
            this.subGift = "0";
            this.subBox = "0";
            this.txt_name.text = string.Empty;
            this.txt_lv.text = string.Empty;
            this.txt_power.text = string.Empty;
            this.txt_box.text = string.Empty;
            this.txt_gift.text = string.Empty;
            this.txt_gold.text = string.Empty;
            // Only pets with a nonzero positionMaid count. For example, placed pets of 1200 and
            // 800 power plus an unplaced one give 2000.
            int fight = 0;
            List<User_pet> allUserPet = DataPort.pet.GetAllUserPet();
            for (int i = 0; i < allUserPet.Count; i++)
            {
                if (allUserPet[i].positionMaid != 0)
                {
                    fight = fight + allUserPet[i].FightPower;
                }
            }
            this.myPower = (XorInt)fight;
            this.txt_powerMy.text = string.Concat(Language.Get(31047, null), "：", fight);
            // The view data is the TipKillVo built in MaidTipManage.ShowKill, so the SnatchMaid
            // reply is already here and no new request is made.
            this.tipVo = (TipKillVo)UIViewPipeline.Get("MaidTipKill", false);
            this.oid = this.tipVo.ouid;
            this.SnatchMaidCB(this.tipVo.jsdata);
        }

        public void onClickFight()
        {
            // The check receives ClickFormat and GoFight as callbacks. When it returns true
            // nothing more happens here; otherwise GoFight runs at once.
            if (DataPort.pet.StartFightCheckFormation(FormationType.MAID, new Action(this.ClickFormat), new Action(this.GoFight)))
            {
                return;
            }
            this.GoFight();
        }

        private void OnDestroy()
        {
            // Each cell is cleared before the list is emptied and dropped.
            if (this.listCell != null)
            {
                for (int i = 0; i < this.listCell.Count; i++)
                {
                    this.listCell[i].Clear();
                }
                this.listCell.Clear();
            }
            this.listCell = null;
        }

        public void OnClickClose()
        {
            UIViewSwitcher.LoadToState(null, "MaidTipKill", ViewState.Hide, null, false, false, false, null, false);
        }

        private void SnatchMaidCB(JsonData obj)
        {
            if (((IDictionary)obj).Contains("otherUser"))
            {
                this.userFriend = new User_maidOut(obj["otherUser"]);
            }
            if (((IDictionary)obj).Contains("award"))
            {
                this.award = (string)obj["award"];
            }
            if (((IDictionary)obj).Contains("otherPet") && this.userFriend != null)
            {
                this.userFriend.LoadPet(obj["otherPet"]);
            }
            if (((IDictionary)obj).Contains("maidSubAward"))
            {
                // The value is split on commas and the first three entries are read as gold, gift
                // and box. For example, "50,0,3" becomes "+50", "0" and "+3".
                string[] keys = obj["maidSubAward"].ToString().ToArray(',', true, true);
                this.subGold = keys[0];
                this.subGift = keys[1];
                this.subBox = keys[2];
                if (int.Parse(this.subGold) > 0)
                {
                    this.subGold = string.Concat("+", this.subGold);
                }
                if (int.Parse(this.subGift) > 0)
                {
                    this.subGift = string.Concat("+", this.subGift);
                }
                if (int.Parse(this.subBox) > 0)
                {
                    this.subBox = string.Concat("+", this.subBox);
                }
            }
            this.updataUI();
        }

        private void Start()
        {
        }

        private void updataUI()
        {
            this.txt_name.text = string.Concat(Language.Get(31048, null), "：", this.userFriend.name);
            this.txt_lv.text = string.Concat(Language.Get(47, null), this.userFriend.lv);
            this.txt_power.text = string.Empty + this.userFriend.fight;
            if (this.listCell == null)
            {
                this.listCell = new List<CommonCell>();
            }
            // A missing cell is created under its slot and starts hidden. Slots beyond the
            // opponent's pet count stay hidden, so five slots and three pets show the first three.
            for (int i = 0; i < this.contPets.Length; i++)
            {
                if (this.listCell.Count <= i)
                {
                    CommonCell commonCell = CommonCell.Create(this.contPets[i].transform);
                    commonCell.gameObject.SetActive(false);
                    this.listCell.Add(commonCell);
                }
                if (i >= this.userFriend.getPets().Count)
                {
                    this.listCell[i].gameObject.SetActive(false);
                }
                else
                {
                    CommonCell item = this.listCell[i];
                    item.Data = new CommonCellData(this.userFriend.getPets()[i], 0);
                    item.gameObject.SetActive(true);
                }
            }
            // The first three entries are read as the gold, gift and box values, in that order.
            string[] accumulated = DataPort.maid.getAward(this.award);
            this.txt_gold.text = string.Empty + accumulated[0];
            this.txt_gift.text = string.Empty + accumulated[1];
            this.txt_box.text = string.Empty + accumulated[2];
            // Non-zero deductions are appended in red after the base value, for example "1000
            // +50".
            if (!this.subGold.Equals("0"))
            {
                this.txt_gold.text = string.Concat(this.txt_gold.text, "<color=#ff0000> ", this.subGold, "</color>");
            }
            if (!this.subGift.Equals("0"))
            {
                this.txt_gift.text = string.Concat(this.txt_gift.text, "<color=#ff0000> ", this.subGift, "</color>");
            }
            if (!this.subBox.Equals("0"))
            {
                this.txt_box.text = string.Concat(this.txt_box.text, "<color=#ff0000> ", this.subBox, "</color>");
            }
        }
    }
}
