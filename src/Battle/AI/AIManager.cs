using UnityEngine;

namespace Battle.AI
{
    /// <summary>
    /// A role's AI: while open, it picks the role's next step from its target: walk near, or attack
    /// once in reach; with no target, wait.
    /// </summary>
    public class AIManager : MonoBehaviour
    {
        public bool isOpen;
        RoleBase role;

        void Awake()
        {
            role = GetComponent<RoleBase>();
        }

        public bool isAuto
        {
            get { return isOpen; }
        }

        public void Change()
        {
            AIChangeVo vo = new AIChangeVo();
            RoleBase arm = role.findAtkArm.curArm;
            if (arm == null)
            {
                vo.type = AIChangeType.Wait;
            }
            else if (Mathf.Abs(arm.m_transform.position.x - role.m_transform.position.x) > role.atkDis)
            {
                vo.type = AIChangeType.ToNear;
            }
            else
            {
                vo.type = AIChangeType.Attack;
            }
            role.SetAiStep(vo);
        }
    }
}
