using System.Collections.Generic;
using UnityEngine;

namespace ChangePlay
{
    /// <summary>
    /// The fight where the player switches between his heroes: the heroes he can switch to, each
    /// shown in a cell of the switch bar, the cooldown of a switch, and whether one is under way.
    /// </summary>
    public class FightChangePlay : BaseISingleton<FightChangePlay>
    {
        public const float CD = 3f;

        public bool isChanging;
        public float cd { get; private set; }
        private readonly List<RoleBase> roles = new List<RoleBase>();

        public void AddRole(RoleBase r)
        {
            roles.Add(r);
            if (!GameInfo.fightSType.isChangePlay)
            {
                return;
            }
            RoleCell[] cells = GameObject.FindWithTag("FightUI").GetComponentsInChildren<RoleCell>(true);
            if (roles.Count <= cells.Length)
            {
                cells[roles.Count - 1].SetData(r.Data);
            }
        }

        void Update()
        {
            cd = Mathf.Max(0f, cd - Time.deltaTime);
        }

        /// <summary>
        /// The hero with that id takes the place of the one the player controls, unless the switch
        /// is cooling down (force skips the cooldown), or that hero is dead or already in control.
        /// </summary>
        public void Change(int eid, bool force)
        {
            RoleBase next = roles.Find(r => r != null && r.Data.eid == eid);
            RoleBase cur = FightEntrance.MainPlayer;
            if (next == null || next.IsDie || next == cur || cd > 0 && !force)
            {
                return;
            }
            isChanging = true;
            if (cur != null)
            {
                next.m_transform.position = cur.m_transform.position;
                cur.Valid(false);
            }
            next.Valid(true);
            GameInfo.SetRoleControl(next);
            cd = CD;
            isChanging = false;
        }
    }
}
