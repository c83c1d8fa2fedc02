/*
 * Cue-driven view for the result screen: MissionClearControl queues tag strings with AddCue and
 * runs them with ExecCue. OnExecCue receives each tag as an array of words and dispatches on the
 * first one. createMissionClear decodes the tag into the view's own code and has the control build
 * the window, while open, close, blackin and blackout drive the show flag and the fade panel. Each
 * frame, Update sets isStandBy to false while a dialog is showing and then calls UpdateCall.
 */
using System.Collections;
using CoreSystem;
using DG.Tweening;
using UnityEngine;

namespace BattleSystem;

public class MissionClearView : ViewCueBase
{
    [SerializeField]
    private GameObject fadePanel;

    [SerializeField]
    private MissionClearControl ctrl;

    private MissionClearCode clearCode;

    private void Start()
    {
        clearCode = new MissionClearCode();
    }

    private void Update()
    {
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

    private IEnumerator ShowMotion()
    {
        IsShow = true;
        yield break;
    }

    private IEnumerator CreateWindow()
    {
        CDebug.Logx(CDEnum.BTL, "最終結果表示");
        yield return StartCoroutine(ctrl.CreateWindow(clearCode));
    }

    private IEnumerator CloseMotion()
    {
        CDebug.Logx(CDEnum.BTL, "最終結果終了");
        IsShow = false;
        yield break;
    }

    /// <summary>
    /// Fades the panel to transparent over 0.5 s and deactivates it, then waits another 0.5 s of
    /// real time, which time scale does not affect.
    /// </summary>
    public IEnumerator BlackIn()
    {
        CDebug.Logx(CDEnum.BTL, "フェードイン");
        yield return fadePanel.GetComponent<UnityEngine.UI.Image>().DOFade(0f, 0.5f).OnComplete(delegate
        {
            fadePanel.SetActive(value: false);
        }).WaitForCompletion();
        yield return new WaitForSecondsRealtime(0.5f);
    }

    /// <summary>
    /// Activates the panel before the fade, because an inactive panel would not show while it fades
    /// to opaque.
    /// </summary>
    public IEnumerator BlackOut()
    {
        CDebug.Logx(CDEnum.BTL, "フェードアウト");
        fadePanel.SetActive(value: true);
        yield return fadePanel.GetComponent<UnityEngine.UI.Image>().DOFade(1f, 0.5f).WaitForCompletion();
    }

    /// <summary>
    /// A tag whose first word is not listed here is ignored.
    /// </summary>
    public override void OnExecCue(string[] tag)
    {
        CDebug.Logx(CDEnum.BTL, tag[0] + ".タグ処理：tag[" + string.Join("|", tag) + "]");
        switch (tag[0])
        {
            case "open":
                CDebug.Logx(CDEnum.BTL, "<b>[" + tag[0] + "]open</b>");
                StartCoroutineSynchronized(ShowMotion());
                break;
            case "close":
                CDebug.Logx(CDEnum.BTL, "<b>[" + tag[0] + "]close</b>");
                StartCoroutineSynchronized(CloseMotion());
                break;
            case "createMissionClear":
                // The tag is decoded into the clearCode created in Start, which CreateWindow then
                // passes to the control.
                clearCode.Decode(tag);
                StartCoroutineSynchronized(CreateWindow());
                CDebug.Logx(CDEnum.BTL, "<b>[" + tag[0] + "]クリア画面作成</b>");
                break;
            case "blackin":
                StartCoroutineSynchronized(BlackIn());
                break;
            case "blackout":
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
