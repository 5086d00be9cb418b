using System.Collections.Generic;
using UnityEngine;

namespace ChangePlay
{
    /// <summary>
    /// The fight where the player switches between his heroes: the heroes he can switch to, and
    /// whether a switch is under way.
    /// </summary>
    public class FightChangePlay : BaseISingleton<FightChangePlay>
    {
        public bool isChanging;
        private readonly List<RoleBase> roles = new List<RoleBase>();

        public void AddRole(RoleBase r)
        {
            roles.Add(r);
        }
    }
}
