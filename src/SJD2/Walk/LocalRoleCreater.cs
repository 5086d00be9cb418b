using UnityEngine;

namespace SJD2.Walk
{
    /// <summary>
    /// The player's own role in a walking scene (a town, the opening) among the scene's NPCs. It starts
    /// a new player's intro: the opening's morning, then the landing in the town he flies to.
    /// </summary>
    public class LocalRoleCreater : MonoBehaviour
    {
        public static LocalRoleCreater singleton;

        /// <summary>
        /// The npc id of the town's copies ("100" in town 1).
        /// </summary>
        public static string npcCopy;

        /// <summary>
        /// The novice has left the opening and lands in the next town.
        /// </summary>
        static bool isNovice;

        /// <summary>
        /// The role stands by the copies' NPC (back from a copy), not at the scene's start.
        /// </summary>
        public bool isInitRoleCopyPos;

        [SerializeField]
        private Animator role;

        [SerializeField]
        private FirstInSceneTwo sceneTwo;

        private Vector3 startPos;

        /// <summary>
        /// How far the role walks in a second.
        /// </summary>
        private float walkSpeed = 600f;

        void Awake()
        {
            singleton = this;
            if (role != null)
            {
                startPos = role.transform.localPosition;
            }
        }

        void Start()
        {
            if (FirstInScene.instance != null)
            {
                FirstInScene.instance.SetNpc(GetComponentInChildren<NPCCtrl>());
                FirstInScene.instance.changeScene();
            }
            else if (isNovice && sceneTwo != null)
            {
                role.gameObject.SetActive(false);
                sceneTwo.inScene();
            }
            else
            {
                setRolePos();
                ControllerScene.instance.PlaySceneSound();
            }
        }

        public void setRolePos()
        {
            Transform npc = isInitRoleCopyPos ? transform.Find(npcCopy) : null;
            role.transform.localPosition = npc != null ? npc.localPosition : startPos;
        }

        /// <summary>
        /// The role walks to the NPC of that id in the scene, and on arriving hands the data to arrive.
        /// </summary>
        public void gotoNpc(string npc, object data, System.Action<object> arrive)
        {
            StopAllCoroutines();
            StartCoroutine(WalkTo(transform.Find(npc).localPosition, data, arrive));
        }

        System.Collections.IEnumerator WalkTo(Vector3 target, object data, System.Action<object> arrive)
        {
            while (role.transform.localPosition != target)
            {
                Vector3 from = role.transform.localPosition;
                float left = Vector3.Distance(from, target), step = walkSpeed * Time.deltaTime;
                role.transform.localPosition = left <= step ? target : from + (target - from) / left * step;
                yield return null;
            }
            SetStopMove();
            arrive(data);
        }

        public void SetStopMove()
        {
            role.PlayInFixedTime("Idle");
        }

        /// <summary>
        /// The morning is over: the novice flies to the town, where his landing plays.
        /// </summary>
        public void setNoviceRole()
        {
            isNovice = true;
        }

        /// <summary>
        /// The landing is over: the novice's role stands in the town, and the town's music plays.
        /// </summary>
        public void setNoviceRoleSceneT()
        {
            isNovice = false;
            role.gameObject.SetActive(true);
            setRolePos();
            ControllerScene.instance.PlaySceneSound();
        }

        void OnDestroy()
        {
            singleton = null;
        }
    }
}
