/*
 * Plays a crit multiplier animation after a delay, then destroys itself. TweenTo hides the
 * background image, the number and the animator, picks the sprite for the multiplier and schedules
 * StartPlayAnim, which enables all three. AnimComp runs the completion callback and destroys the
 * object.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Maid
{
    public class MaidTweenCrit : MonoBehaviour
    {
        [SerializeField]
        private Image imgNum;

        [SerializeField]
        private Sprite[] imgs;

        [SerializeField]
        private Animator anim;

        private Action compCB;

        private Image imgThis;

        public MaidTweenCrit()
        {
        }

        public void AnimComp()
        {
            if (this.compCB != null)
            {
                this.compCB();
            }
            UnityEngine.Object.Destroy(base.gameObject);
        }

        private void moveToEnd()
        {
            // The pending start is cancelled before the object is destroyed.
            base.CancelInvoke("StartPlayAnim");
            UnityEngine.Object.Destroy(base.gameObject);
        }

        private void OnDestroy()
        {
            this.compCB = null;
        }

        private void onStart()
        {
            if (base.transform)
            {
                // Takes the sibling index that its parent holds within the grandparent.
                base.transform.SetSiblingIndex(base.transform.parent.GetSiblingIndex());
            }
        }

        public void TweenTo(int num, float delayTime, float time, Action _compCB)
        {
            this.compCB = _compCB;
            this.imgThis = base.gameObject.GetComponent<Image>();
            this.imgThis.enabled = false;
            this.imgNum.enabled = false;
            this.anim.enabled = false;
            // Multipliers 2 to 5 map to sprites 0 to 3, so 4 uses imgs[2]. Any other value keeps
            // sprite 0.
            int spriteIndex = 0;
            if (num == 2)
            {
                spriteIndex = 0;
            }
            else if (num == 3)
            {
                spriteIndex = 1;
            }
            else if (num == 4)
            {
                spriteIndex = 2;
            }
            else if (num == 5)
            {
                spriteIndex = 3;
            }
            this.imgNum.sprite = this.imgs[spriteIndex];
            base.Invoke("StartPlayAnim", delayTime);
        }

        private void StartPlayAnim()
        {
            this.imgThis.enabled = true;
            this.imgNum.enabled = true;
            this.anim.enabled = true;
        }
    }
}
