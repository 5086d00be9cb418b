/*
 * Draws one slot in the role-switch panel. SetData binds a FightRoleVo, shows the slot and draws
 * the head icon, career badge and hp bar. Update redraws hp and the shared switch cooldown each
 * frame from BaseISingleton<FightChangePlay>.I.cd. Clicking asks FightChangePlay to change to this
 * role's eid.
 */
using UnityEngine;
using UnityEngine.UI;

namespace ChangePlay
{
    public class RoleCell : MonoBehaviour
    {
        [SerializeField]
        Image imgHp;

        [SerializeField]
        Image imgRole;

        [SerializeField]
        Image imgCareer;

        [SerializeField]
        Sprite[] sprCreers;

        [SerializeField]
        Image imgMask;

        [SerializeField]
        Text txtCd;

        [SerializeField]
        GameObject die;

        FightRoleVo data;

        public void SetData(FightRoleVo data)
        {
            this.data = data;
            gameObject.SetActive(true);
            ViewIcon();
            ViewCareer();
            ViewHp();
        }

        void ViewIcon()
        {
            string path = "icon/head";
            // Names are lowercased, and a name containing "_1" loses its last two characters;
            // "Hero_1" loads the head sprite "hero".
            string key = data.name.ToLower();
            if (key.Contains("_1"))
            {
                key = key.Remove(key.Length - 2);
            }
            imgRole.sprite = LoadManager.GetBundleAsset<Sprite>(path, key);
        }

        void ViewCareer()
        {
            // career is 1-based: career 1 picks sprCreers[0], so sprCreers needs one sprite per
            // career value.
            imgCareer.sprite = sprCreers[data.career - 1];
        }

        void ViewHp()
        {
            imgHp.fillAmount = data.hp / data.maxHp;
            die.SetActive(isDie);
        }

        void ViewCd()
        {
            if (isDie)
            {
                txtCd.text = string.Empty;
                imgMask.fillAmount = 1;
                return;
            }

            // The cooldown is rounded to whole units and "0" is hidden; cd 2.6 shows "3", and cd
            // 0.4 shows nothing.
            string cdText = BaseISingleton<FightChangePlay>.I.cd.ToString("0");
            if (cdText.Equals("0"))
            {
                cdText = string.Empty;
            }
            txtCd.text = cdText;
            // The mask is full at the start of the cooldown and empties as cd falls toward zero
            // relative to FightChangePlay.CD.
            imgMask.fillAmount = BaseISingleton<FightChangePlay>.I.cd / FightChangePlay.CD;
        }

        bool isDie
        {
            get
            {
                // An unbound slot counts as dead, so ViewCd shows a full mask with no text.
                if (data == null)
                {
                    return true;
                }
                return data.hp == 0;
            }
        }

        void Update()
        {
            if (data != null)
            {
                ViewHp();
                ViewCd();
            }
        }

        public void OnClick()
        {
            BaseISingleton<FightChangePlay>.I.Change(data.eid, false);
        }
    }
}
