/*
 * Shows the unit portrait and its speech message on the result screen. CreateResultUnit fills the
 * sprite and texts from master.resultCode and starts ViewResult. ViewResult waits on
 * master.waitEventUnit, which ResultValueControl skips, then drops the image in and pops the
 * message. One second after the message tween completes, it starts the blinking next text.
 */
using CoreSystem;
using DG.Tweening;
using System;
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace BattleSystem
{
    public class ResultUnitControl : MonoBehaviour
    {
        public ResultControl master;
        public Image unit;
        public TextMeshProUGUI title;
        public TextMeshProUGUI unique;
        public TextMeshProUGUI comment;
        public TextMeshProUGUI next;
        public GameObject message;
        public GameObject image;

        private ResultCode _co;
        public void CreateResultUnit()
        {
            _co = master.resultCode;

            // A null unit key falls back to an empty key.
            unit.sprite = AssetLoad.Load<Sprite>(_co.unit ?? "");
            // Side 1 mirrors the portrait horizontally and tilts the message bubble by -15
            // degrees.
            if (_co.side == 1)
            {
                unit.GetComponent<RectTransform>().localScale = new Vector3(-1, 1, 1);
                message.GetComponent<RectTransform>().Rotate(new Vector3(0, 0, -15));
            }
            title.text = _co.title;
            unique.text = _co.unique;
            // Semicolons in the comment become line breaks.
            comment.text = _co.comment.Replace(';', '\n');

            this.StartCoroutine(ViewResult());
        }

        private void PlaySound(int n)
        {
            CoreSystem.SoundManager.SoundManager5.Instance.PlaySound("", "effectaudio/" + DataSetDef.STR_BATTLE_SOUNDS[n], 0f);
        }

        IEnumerator ViewResult()
        {
            master.waitEventUnit = null;
            yield return new WaitForSecondsSkipEvent(-1f, ref master.waitEventUnit);

            // From() makes Y 714 the start and the current position the end; the unit image is
            // enabled only when this drop starts, and the message waits for it to finish.
            yield return DOTweenModuleUI.DOAnchorPosY(image.GetComponent<RectTransform>(), 714, 1 * master.moveTime).SetEase(Ease.OutBounce).From().OnStart(() => unit.enabled = true).WaitForCompletion();
            // Invoke calls ViewNextText by its name as a string, so renaming that method silently
            // stops the next text from appearing.
            message.GetComponent<RectTransform>().DOScale(4.5f, 0.5f * master.moveTime)
                .SetEase(Ease.OutBounce).From().OnStart(() => message.SetActive(true)).OnComplete(() => Invoke("ViewNextText", 1));
            PlaySound(13);
        }

        void ViewNextText()
        {
            next.gameObject.SetActive(true);
            // Fades to transparent over 5 seconds and back, forever.
            DOTweenModuleUI.DOFade(next, 0, 5).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
        }


        // Start is called before the first frame update
        void Start()
        {
            // Both stay hidden until the tween OnStart callbacks in ViewResult show them.
            unit.enabled = false;
            message.SetActive(false);
        }

        // Update is called once per frame
        void Update()
        {

        }
    }
}
