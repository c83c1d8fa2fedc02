/*
 * Shows the end-of-battle result window as a modal. View stores the ResultCode and runs ShowMove,
 * which slides the master, item and unit windows in with staggered tweens and sounds, and then
 * fills in their contents. Closing is gated by onSkip, which UnLockSkip sets either at Start or
 * after the slide-in when view.isClick is true. A click then runs Close, and HideMove fades the
 * screen to opaque, restores the modal layer and stops the BGM. Timing comes from view.xWait and
 * view.zWait, copied into moveTime and WaitTime at Start.
 */
using System.Collections;
using System.Collections.Generic;
using CoreSystem.SoundManager;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using BattleSystem;

namespace BattleSystem
{
    /// <summary> バトル結果ウィンドウ </summary>
    public class ResultControl : ControlBase
    {
        //バトル結果ウィンドウ [result] -> window{masterに子} -> レベルアップ[master] -> 
        //                                                |-> Item [window] -> それぞれ入力？ -> アイテム
        //                                                |-> button[window] -> 閉じる
        [SerializeField] private BattleView view;
        [SerializeField] private GameObject masterWindow;
        [SerializeField] private GameObject resultWindow;
        [SerializeField] private GameObject itmeWindow;
        [SerializeField] private GameObject unitWindow;
        [SerializeField] private GameObject close;
        [SerializeField] GameObject FadePanel;

        [SerializeField] private GameObject skipButton;

        private ResultCode _res;

        public ResultCode resultCode { get => _res; }

        /// <summary>
        /// Target anchored x positions for the windows; ShowMove uses entries 1 and 2 for the item
        /// and unit windows.
        /// </summary>
        private List<int> windowPositonX = new List<int>() { -430, -103, 383 };

        /// <summary>
        /// Set true in the OnComplete of the last slide-in tween.
        /// </summary>
        public bool isViewStart = false; //表示終了・削除ボタン等のスイッチ
        public bool isShow = false;
        bool isCreate = false; //結果を受け取ったかの
        /// <summary>
        /// True while one click may close the window; OnClick clears it so Close runs once.
        /// </summary>
        bool onSkip = false; //スキップ判定用

        public WaitForSecondsSkipEvent waitEventReward = null;
        public WaitForSecondsSkipEvent waitEventUnit = null;

        //指定位置までの移動が何秒かかるか
        public bool isClick = false;
        /// <summary>
        /// Overwritten by view.xWait in Start and by Skip, so the inspector value matters only
        /// before Start runs.
        /// </summary>
        public float moveTime = 0.25f; //単位:秒
        public float WaitTime = 0.25f; //単位:秒

        private void Start()
        {
            close.SetActive(false);
            skipButton.SetActive(false);

            isClick = view.isClick;
            moveTime = view.xWait;
            WaitTime = view.zWait;

            // When view.isClick is false, closing is allowed immediately. Otherwise it waits until
            // the slide-in finishes.
            if (!isClick)
            {
                UnLockSkip();
            }
        }

        void CreateResult(ResultCode _code)
        {
            _res = _code;
            isCreate = true;
        }
        /// <summary>
        /// Invoked by name from ShowMove, so renaming this method breaks that delayed call.
        /// </summary>
        void UnLockSkip()
        {
            close.SetActive(true);
            onSkip = true;
        }

        void PlaySound(int n)
        {
            // n indexes DataSetDef.STR_BATTLE_SOUNDS and must be within that array.
            SoundManager5.Instance.PlaySound("", "effectaudio/" + DataSetDef.STR_BATTLE_SOUNDS[n], 0f);
        }

        IEnumerator ShowMove()
        {
            //トレフンの獲得値
            itmeWindow.GetComponent<ResultRewardControl>().trehun.text = _res.trehun.ToString();

            // Waits on isCreate, which View sets through CreateResult before starting this
            // coroutine.
            yield return new WaitForSecondsSkipFunc(-1, () => !isCreate);

            //入力
            masterWindow.GetComponent<RectTransform>().DOAnchorPosX(0f, 0.1f * moveTime).SetEase(Ease.OutExpo).OnStart(() =>
           {
               PlaySound(10);
           });
            // The item and unit windows start 0.25*WaitTime and 0.5*WaitTime later than the master
            // window, which gives the cascade.
            itmeWindow.GetComponent<RectTransform>().DOAnchorPosX(windowPositonX[1], 0.5f*moveTime).SetDelay(0.25f*WaitTime).SetEase(Ease.OutExpo).OnStart(() =>
            {
                PlaySound(10);
            });
            // The coroutine resumes only when the unit window tween completes, so the contents
            // below are built after all three windows are in place.
            yield return unitWindow.GetComponent<RectTransform>().DOAnchorPosX(windowPositonX[2], 0.5f*moveTime).SetDelay(0.5f*WaitTime).SetEase(Ease.OutExpo).OnStart(() =>
           {
               PlaySound(10);
           }).OnComplete(() =>
           {
               isViewStart = true;

               if (isClick)
                   Invoke("UnLockSkip", WaitTime);

           }).WaitForCompletion();

            // Content is created only after the windows finish moving.
            resultWindow.GetComponent<ResultValueControl>().CreateResultValue();
            itmeWindow.GetComponent<ResultRewardControl>().CreateResultReward();
            unitWindow.GetComponent<ResultUnitControl>().CreateResultUnit();
        }

        IEnumerator HideMove()
        {
            yield return new WaitForSecondsRealtime(WaitTime);

            // Fades the overlay to fully opaque before the modal is restored.
            yield return FadePanel.GetComponent<Image>().DOFade(1, moveTime).SetEase(Ease.OutExpo).WaitForCompletion();

            CoreModalControl.Instance.RestorModal();
            isShow = false;
            SoundManager5.Instance.StopBgm();
        }

        //表示
        public void View(ResultCode r)
        {
            isShow = true;
            CDebug.Logx(CDEnum.BTL, $"＋＋モーダル化[{gameObject.name}]＋＋＋");
            // The window becomes the active modal before any content or animation starts.
            CoreModalControl.Instance.ActiveModal(gameObject);
            CreateResult(r);
            StartCoroutine(ShowMove());
        }

        //閉じる
        public void Close()
        {
            //削除はView?にやってもらう
            close.SetActive(false);
            StartCoroutine(HideMove());
        }

        //スキップ(仮)
        public void Skip()
        {
            // Shortens later durations, and CompleteAll jumps every running DOTween tween to its
            // end.
            moveTime = 0.001f;
            DOTween.CompleteAll(false);
            skipButton.SetActive(false);
        }

        /// <summary>
        /// π開くときの処理
        /// </summary>
        public override IEnumerator OnOpen()
        {
            // IsShow belongs to the ControlBase base class and is separate from the isShow field
            // of this class.
            IsShow = true;
            CDebug.Logx(CDEnum.BTL, "<color=red>ResultControl.OnOpen() 実行</color>");
            OnUnlockInput();
            yield break;
        }

        /// <summary>
        /// πが閉じる時の処理
        /// </summary>
        public override IEnumerator OnClose()
        {
            CDebug.Logx(CDEnum.BTL, "<color=red>ResultControl.OnClose() 実行</color>");
            IsShow = false;
            yield break;
        }


        public override void OnPreOpen(GameObject robj)
        {
            base.OnPreOpen(robj);
        }

        /// <summary>
        /// キー入力に反応
        /// </summary>
        public override void OnKeyUpdate()
        {
            // Key input is ignored; only clicks close the window.
            return;
        }

        /// <summary>
        /// 右クリック時の処理
        /// </summary>
        public override void OnRightClick()
        {
            OnClick();
        }

        /// <summary>
        /// クリック時の処理
        /// </summary>
        public override void OnClick()
        {
            // Ignores clicks until UnLockSkip has run.
            if (onSkip)
            {
                onSkip = false;
                this.Close();
            }
        }
    }
}
