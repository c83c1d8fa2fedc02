/*
 * Turns the result screen's cue strings into data for FinalResultControl. Each cue reaches
 * OnExecCue as a string array whose first element picks the case. The three data cues are decoded
 * into payment, battle and treasure codes held here, and "createResult" hands them to the control
 * and runs its CreateWindow. "blackin" and "blackout" fade the fadePanel image, while "open" and
 * "close" only toggle IsShow. Each frame, Update sets the standby flag from the dialog state and
 * then calls UpdateCall.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace BattleSystem
{
    public class FinalResultView : ViewCueBase
    {
        [SerializeField]
        private GameObject fadePanel = null;
        //--
        [SerializeField]
        private FinalResultControl ctrl = null;
        /// <summary>
        /// Filled by cues before "createResult": a later finalPayment replaces the earlier one,
        /// while battles and treasures are appended.
        /// </summary>
        private FinalResultPaymentCode paymentCode;
        private List<FinalResultBattleCode> battleCode;
        private List<FinalResultTreasureCode> treasuerCode;

        // Start is called before the first frame update
        void Start()
        {
            paymentCode = new FinalResultPaymentCode();
            battleCode = new List<FinalResultBattleCode>();
            treasuerCode = new List<FinalResultTreasureCode>();
        }

        // Update is called once per frame
        void Update()
        {
            // isStandBy is false whenever DialogControl.isDialog is set.
            isStandBy = !DialogControl.isDialog;
            UpdateCall();
        }

        public override void ResetControlComponents()
        {
            SetControlComponents();

        }

        public override void SetControlComponents()
        {
        }

        IEnumerator ShowMotion()
        {
            IsShow = true;
            yield break;
        }

        IEnumerator CreateWindow()
        {
            CDebug.Logx(CDEnum.BTL, "最終結果表示");
            // Handed over by reference, so the control's treasure merge rewrites treasuerCode here
            // as well.
            ctrl.GetPaymentCode(paymentCode);
            ctrl.GetBattleCode(battleCode);
            ctrl.GetTreasureCode(treasuerCode);
            yield return StartCoroutine(ctrl.CreateWindow());
        }
        IEnumerator CloseMotion()
        {
            //ビューの終了処理
            CDebug.Logx(CDEnum.BTL, "最終結果終了");
            IsShow = false;
            yield break;
        }
        public IEnumerator BlackIn()
        {
            CDebug.Logx(CDEnum.BTL, "フェードイン");
            // Fades the panel to transparent over half a second, hides it, then waits another half
            // second of real time, unaffected by Time.timeScale.
            yield return fadePanel.GetComponent<Image>().DOFade(.0f, 0.5f).OnComplete(() => fadePanel.SetActive(false)).WaitForCompletion();
            yield return new WaitForSecondsRealtime(0.5f);
        }

        public IEnumerator BlackOut()
        {
            CDebug.Logx(CDEnum.BTL, "フェードアウト");
            // The panel is activated before fading so that it covers the screen while turning
            // opaque.
            fadePanel.SetActive(true);
            yield return fadePanel.GetComponent<Image>().DOFade(1f, 0.5f).WaitForCompletion();
        }

        public override void OnExecCue(string[] tag)
        {
            CDebug.Logx(CDEnum.BTL, tag[0] + ".タグ処理：tag[" + string.Join("|", tag) + "]");

            // Cue names not listed here have no effect.
            switch (tag[0])
            {
                case "open":
                    //ビューオープン
                    CDebug.Logx(CDEnum.BTL, "<b>[" + tag[0] + "]open</b>");
                    StartCoroutineSynchronized(ShowMotion());
                    break;
                case "close":
                    //ビュークローズ
                    CDebug.Logx(CDEnum.BTL, "<b>[" + tag[0] + "]close</b>");
                    StartCoroutineSynchronized(CloseMotion());
                    break;
                case "finalPayment":
                    //最終結果-支払
                    FinalResultPaymentCode p = new FinalResultPaymentCode();
                    p.Decode(tag);
                    paymentCode = p;
                    CDebug.Logx(CDEnum.BTL, "<b>[" + tag[0] + "]最終結果(支払)</b>");
                    break;
                case "finalBattle":
                    //最終結果-戦闘
                    FinalResultBattleCode b = new FinalResultBattleCode();
                    b.Decode(tag);
                    battleCode.Add(b);
                    CDebug.Logx(CDEnum.BTL, "<b>[" + tag[0] + "]最終結果(戦闘)</b>");
                    break;
                case "finalTreasure":
                    //最終結果-取得物
                    FinalResultTreasureCode t = new FinalResultTreasureCode();
                    t.Decode(tag);
                    treasuerCode.Add(t);
                    CDebug.Logx(CDEnum.BTL, "<b>[" + tag[0] + "]最終結果(取得)</b>");
                    break;
                case "createResult":
                    //結果画面の最終作成
                    StartCoroutineSynchronized(CreateWindow());
                    CDebug.Logx(CDEnum.BTL, "<b>[" + tag[0] + "]結果画面作成</b>");
                    break;
                case "blackin":
                    //フェードイン
                    StartCoroutineSynchronized(BlackIn());
                    break;
                case "blackout":
                    //フェードアウト
                    StartCoroutineSynchronized(BlackOut());
                    break;
            }
        }

        public override void SetInitialize(object obj)
        {
        }
        public override void DrawUpdate()
        {
        }
    }
}
