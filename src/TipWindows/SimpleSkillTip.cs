/*
 * Tooltip that fills three text fields and shows itself; tapping it hides it again.
 */
using UnityEngine;
using UnityEngine.UI;

namespace TipWindows {
    public class SimpleSkillTip : MonoBehaviour {

        [SerializeField]
        private Text txt_title, txt_content, txt_content2;

        private Button btn;

        public void setInfo(string title, string content,string content2 = "") {
            if (!gameObject.activeSelf) {
                gameObject.SetActive(true);
            }

            txt_title.text = title;
            txt_content.text = content;
            txt_content2.text = content2;

            // The Button is added on the first setInfo only, so hidden is registered once no
            // matter how often setInfo runs.
            if (btn == null)
            {
                btn = gameObject.AddComponent<Button>();
                btn.onClick.AddListener(hidden);
            }          
        }

        public void hidden() {
            gameObject.SetActive(false);
        }
    }
}
