/*
 * A Text that stays blank until a delay passes, then restores its content and starts its Animator.
 * AnimComp runs the completion callback and destroys the object. TweenTo caches the current text
 * and clears it, so the text must be set before TweenTo is called.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Maid
{
    public class MaidTweenTxt : Text
    {
        private Animator anim;

        private Action compCB;

        private string t_txt = string.Empty;

        public MaidTweenTxt()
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
            UnityEngine.Object.Destroy(base.gameObject);
        }

        protected override void OnDestroy()
        {
            this.compCB = null;
            // Cancels a pending StartPlayAnim when the object is destroyed before the delay ends.
            base.CancelInvoke("StartPlayAnim");
            base.OnDestroy();
        }

        private void onStart()
        {
            if (base.transform)
            {
                base.transform.SetSiblingIndex(base.transform.parent.GetSiblingIndex());
            }
        }

        public void TweenTo(float delayTime, float timeNum, float endY, Action _compCB)
        {
            this.compCB = _compCB;
            // Needs an Animator on the same object. It stays disabled until StartPlayAnim.
            this.anim = base.gameObject.GetComponent<Animator>();
            this.anim.enabled = false;
            this.t_txt = this.text;
            this.text = string.Empty;
            base.Invoke("StartPlayAnim", delayTime);
        }

        private void StartPlayAnim()
        {
            this.text = this.t_txt;
            this.anim.enabled = true;
        }
    }
}
