/*
 * Plays battle cut-in overlays in two forms: a unit cut-in and a graphic cut-in. The unit cut-in
 * slides a unit portrait and a script line across a scrolling background under an animated title.
 * The graphic cut-in zooms and fades a supplied sprite with a caption. Each public entry point
 * runs a synchronous init that sets isPlay, starts the voice and places the objects, then starts a
 * coroutine whose DOTween sequences end by starting Close. While a cut-in runs, ClickSkip polls
 * for a mouse release and can close it early. Close resets the shared objects and clears isPlay,
 * so callers can poll that flag to wait for the end.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using CoreSystem;

namespace BattleSystem
{
    public class CutinControl : MonoBehaviour
    {
        #region -----[ public ]-----

        /// <summary>
        /// Used only to look up the unit's portrait through battleDivision when a unit cut-in is
        /// prepared.
        /// </summary>
        public BattleCalc calc;

        public GameObject cutinGrp;     // 指揮官専用
        public GameObject cutinUnit;    // ユニット用
        public GameObject cutinBG;      // 共通
        public GameObject line;
        public GameObject image;
        public GameObject title;
        public GameObject text;
        public GameObject text2;
        public GameObject particle;
        public BattleView view;
        /// <summary>
        /// Only laser[0] is touched here: its material's "_X_speed" float is set by side in
        /// InitUnit and put back to -3 in Close.
        /// </summary>
        public List<RawImage> laser;
        [HideInInspector]
        public List<GameObject> images;
        [HideInInspector]
        public List<GameObject> scripts;

        /// <summary>
        /// Set true by either init or SetPlay, and false by Close or a click skip; ClickSkip keeps
        /// polling only while it stays true.
        /// </summary>
        public bool isPlay;
        #endregion -----[ public ]-----

        #region -----[ private ]-----
        /// <summary>
        /// Second value from CutinOffset, already lowered by 150; used as the fixed Y of every
        /// portrait position.
        /// </summary>
        private int yoffset;
        private string voice;
        private CutinScriptData script;
        private CutinUnitData unit;

        /// <summary>
        /// Handle to the running skip watcher, kept so a new cut-in can stop the previous one and
        /// Close can stop it.
        /// </summary>
        private Coroutine clickSkip;
        /// <summary>
        /// Real-time stamp taken when a graphic cut-in starts; Close logs the seconds elapsed since
        /// this value.
        /// </summary>
        private float exec_time;

        #endregion -----[ private ]-----

        /// <summary>
        /// Marks a cut-in as running without playing one, so code polling isPlay waits as if one
        /// had started.
        /// </summary>
        public void SetPlay()
        {
            isPlay = true;
        }

        /// <summary>
        /// カットイン(ユニット用)
        /// </summary>
        public void CutinUnit(CutinCode cc)
        {
            // InitUnit must run first because PlayUnit reads the unit and script position data it
            // creates.
            InitUnit(cc);
            StartCoroutine(PlayUnit(cc));
        }

        private void InitUnit(CutinCode cc)
        {
            CDebug.Logx(CDEnum.BTL, "カットイン(Unit)準備：" + cc.unit);

            isPlay = true;
            // Only the vertical offset is kept; for a unit whose offset[1] is 400, yoffset becomes
            // 250.
            yoffset = CutinOffset.GetOffset(cc.id)[1];
            var sc = cc.text;
            voice = cc.voice;
            CDebug.Logx(CDEnum.BTL, "Yoffset=" + yoffset);

            // PlayVoice has no yield before its work, so the voice starts during this call, before
            // the animation's half-second delay.
            StartCoroutine(PlayVoice());

            // Close and the end of the previous run leave the background collapsed, so scale 1 is
            // restored here as the target of PlayUnit's From tween.
            cutinBG.GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);

            unit = new CutinUnitData(cc.divi, yoffset);

            image.transform.localScale = new Vector3(unit.flip, 1, 1);
            image.GetComponent<RectTransform>().anchoredPosition = unit.start;
            // The path comes from the first image1 entry with "bf"; a null path is turned into an
            // empty string before loading.
            image.GetComponent<Image>().sprite = AssetLoad.Load<Sprite>(BattleCalc.GetUnitImage(calc.battleDivision[cc.divi].unit[cc.unit].unitDatas.image1[0], "bf") ?? "");
            image.GetComponent<Image>().SetNativeSize();
            // Matches the RectTransform pivot to the sprite's own pivot; a 512x1024 sprite with
            // pivot (256, 0) gives (0.5, 0).
            image.GetComponent<RectTransform>().pivot = new Vector2(
                                                                         image.GetComponent<Image>().sprite.pivot.x / image.GetComponent<Image>().sprite.rect.width,
                                                                         image.GetComponent<Image>().sprite.pivot.y / image.GetComponent<Image>().sprite.rect.height);

            script = new CutinScriptData(sc,cc.divi);

            text.GetComponent<TMPro.TextMeshProUGUI>().text = script.script;
            text.GetComponent<RectTransform>().anchoredPosition = script.start;

            // Divisions below 3 and from 3 up are mirrored throughout; here they only flip the
            // sign of the laser scroll speed.
            if (cc.divi < 3)
            {
                laser[0].material.SetFloat("_X_speed", -3f);
            }
            else
            {
                laser[0].material.SetFloat("_X_speed", 3f);
            }
        }

        // カットインシーン再生

        private IEnumerator PlayUnit(CutinCode cc)
        {
            CDebug.Logx(CDEnum.BTL, "カットイン(Unit)開始：" + cc.unit);

            // Half a second of real delay passes before the background scroll and title begin,
            // while the voice is already playing.
            yield return new WaitForSeconds(0.5f);

            cutinBG.GetComponent<UVScroll>().Play(cc.divi);

            title.SetActive(true);
            cutinUnit.SetActive(true);

            // Every duration is multiplied by view.xWait, so that one factor scales the whole
            // cut-in's timing.
            title.GetComponents<TypefaceAnimator>()[0].duration = 1.5f * view.xWait;
            title.GetComponents<TypefaceAnimator>()[0].delay = 0.5f * view.xWait;
            title.GetComponents<TypefaceAnimator>()[0].Play();

            // 効果音 タイトル表示
            SoundManager.SoundManager5.Instance.PlaySound("", "effectaudio/"+DataSetDef.STR_BATTLE_SOUNDS[2]);

            // tx is the Y-axis tilt in degrees for background and title, and tpx is where the
            // title drifts on X; both flip with the side.
            float tx = cc.divi < 3 ? 25 : -25;
            int tpx = cc.divi < 3 ? -500 : 500;

            cutinBG.GetComponent<RectTransform>().DOLocalRotate(new Vector3(0f, tx, 0f), 0.25f * view.xWait);
            title.GetComponent<RectTransform>().DOLocalRotate(new Vector3(0f, tx, 0f), 0.25f * view.xWait);
            
            title.GetComponent<RectTransform>().DOAnchorPos3D(new Vector3(tpx, 220f, 260f), 3.75f * view.xWait, false).SetEase(Ease.OutCubic);

            // Portrait track: the background grows from zero height, the portrait slides to the
            // middle and drifts toward xoffset, then accelerates off to end.x, and TitleEnd plays
            // the title's closing animation.
            DOTween.Sequence()
                   .Append(cutinBG.GetComponent<RectTransform>().DOScaleY(0f, 0.5f * view.xWait).From())
                   .Append(image.GetComponent<RectTransform>().DOAnchorPosX(unit.middle.x, 0.5f * view.xWait, false))
                   .Join(image.GetComponent<RectTransform>().DOAnchorPosX(unit.xoffset, 2f * view.xWait, false).SetDelay(0.4f))
                   .Append(image.GetComponent<RectTransform>().DOAnchorPosX(unit.end.x, 1f * view.xWait, false).SetEase(Ease.InExpo))
                   .AppendInterval(0.1f)
                   .AppendCallback(() => { TitleEnd(title); });

            // Text track: the same slide in, drift and exit for the script line after a 1 s delay,
            // then the background collapses and its completion starts Close.
            DOTween.Sequence()
                   .Append(text.GetComponent<RectTransform>().DOAnchorPosX(script.middle.x, 0.5f * view.xWait, false).SetDelay(1f * view.xWait))
                   .Join(text.GetComponent<RectTransform>().DOAnchorPosX(script.xoffset, 2f * view.xWait, false).SetDelay(0.4f * view.xWait))
                   .Append(text.GetComponent<RectTransform>().DOAnchorPosX(script.end.x, 1f * view.xWait, false).SetEase(Ease.InExpo))
                   .AppendInterval(0.5f)
                   .Append(cutinBG.GetComponent<RectTransform>().DOScaleY(0f, 0.5f * view.xWait).OnComplete(() =>
                   {
                       CDebug.Logx(CDEnum.BTL, "<color=red>###終了実行###</color>");
                       StartCoroutine(Close());
                   }));

            // Stopping any earlier watcher first keeps only one ClickSkip polling for this cut-in.
            if (clickSkip != null) {
              StopCoroutine(clickSkip);
              clickSkip = null;
            }
            if (clickSkip == null) {
                clickSkip = StartCoroutine(ClickSkip());
            }
        }


        /// <summary>
        /// カットイン(画像用)
        /// </summary>
        public void CutinGrap(CutinCode cc, Sprite sp)
        {
            InitGraphic(cc, sp);
            StartCoroutine(playGraphic(cc));
        }

        private void InitGraphic(CutinCode cc, Sprite sp)
        {
            CDebug.Logx(CDEnum.BTL, "カットイン(Grap)準備：" + cc.unit + " 画像:" + cc.image + " 音声:" + cc.voice);

            isPlay = true;
            voice = cc.voice;
            // The caption uses a UI Text component, unlike the unit script line, which is
            // TextMeshPro.
            text2.GetComponent<Text>().text = cc.text;
            StartCoroutine(PlayVoice());

            // Close leaves the graphic at z 50; this recentres X and Y and resets the scale, the
            // target of the later From tweens.
            cutinGrp.transform.localScale = new Vector3(1f, 1f, 1f);
            cutinGrp.GetComponent<RectTransform>().anchoredPosition = Vector3.zero;
            cutinGrp.GetComponent<Image>().sprite = sp;
        }

        private IEnumerator playGraphic(CutinCode cc)
        {
            CDebug.Logx(CDEnum.BTL, "<color=#008844>＋カットイン処理時間計速開始--</color>");
            // Timing starts here only; Close always measures from the last stored stamp.
            exec_time = Time.realtimeSinceStartup;

            cutinGrp.SetActive(true);
            text2.GetComponents<TypefaceAnimator>()[0].duration = 2.5f * view.xWait;
            text2.GetComponents<TypefaceAnimator>()[0].Play();

            // 効果音 タイトル表示
            SoundManager.SoundManager5.Instance.PlaySound("", "effectaudio/" + DataSetDef.STR_BATTLE_SOUNDS[2]);

            // The sprite fades in from zero alpha while shrinking from triple size and sliding to
            // X 25, the particle starts with the slide, and the caption's second animator plays
            // when it ends.
            DOTween.Sequence()
                   .Append(cutinGrp.GetComponent<Image>().DOFade(0f, 0.5f * view.xWait).SetEase(Ease.InExpo).From())
                   .Join(cutinGrp.GetComponent<RectTransform>().DOAnchorPosX(25f, 2.5f * view.xWait, false).SetEase(Ease.OutExpo).OnStart(() =>
                   {
                       particle.GetComponent<ParticleSystem>().Play();
                   })
                   .OnComplete(() =>
                   {
                       text2.GetComponents<TypefaceAnimator>()[1].Play();
                   }))
                   .Join(cutinGrp.GetComponent<RectTransform>().DOScale(new Vector3(3, 3, 1), 2.5f * view.xWait).SetEase(Ease.OutExpo).From())
                   .AppendInterval(view.zWait)
                   .Append(cutinGrp.GetComponent<Image>().DOFade(0f, 1f * view.xWait).SetEase(Ease.OutExpo))
                   .AppendCallback(() =>
                   {
                       StartCoroutine(Close());
                   });

            if (clickSkip != null)
            {
                StopCoroutine(clickSkip);
                clickSkip = null;
            }
            if (clickSkip == null)
            {
                clickSkip = StartCoroutine(ClickSkip());
            }
            yield break;
        }

        private IEnumerator PlayVoice()
        {
            // A null or empty voice name skips loading, so a cut-in without voice plays silently.
            if (!voice.IsEmpty())
            {
                CDebug.Logx(CDEnum.BTL, "カットイン音声再生：" + voice);
                AudioClip _ac = AssetLoad.Load<AudioClip>("voiceaudio/" + voice);
                SoundManager.SoundManager5.Instance.PlayVoice(_ac, voice);
            }
            yield break;
        }

        // タイトルのタイプアニメーションを強制終了

        private void TitleEnd(GameObject obj)
        {
            CDebug.Logx(CDEnum.BTL, "タイトルエンド処理:=" + obj);

            if (obj != null)
            {
                // Runs only while the title is still shown; a click skip may already have hidden
                // it through Close.
                if (obj.activeSelf)
                {
                    obj.GetComponents<TypefaceAnimator>()[0].duration = 1.5f * view.xWait;
                    obj.GetComponents<TypefaceAnimator>()[1].Play();
                }
            }
        }

        public IEnumerator Close()
        {
            // Waits on a predicate tied to the title's second animator playing, so the reset
            // happens only after that closing animation.
            yield return new WaitForSecondsSkipFunc(-1, () => title.GetComponents<TypefaceAnimator>()[1].isPlaying);

            particle.GetComponent<ParticleSystem>().Stop();
            cutinBG.GetComponent<UVScroll>().Stop();

            title.GetComponent<Text>().color = Color.white;
            title.GetComponents<TypefaceAnimator>()[0].progress = 0f;
            title.GetComponents<TypefaceAnimator>()[1].progress = 0f;
            title.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0, 220f, 0);

            // Undoes the Y collapse and the tilt left by PlayUnit's tweens, ready for the next
            // cut-in.
            cutinBG.GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
            cutinBG.GetComponent<RectTransform>().localEulerAngles = Vector3.zero;

            // Restores full alpha after the graphic's fade-out, so the next graphic cut-in fades
            // in from a visible target.
            cutinGrp.GetComponent<Image>().color = Color.white;
            cutinGrp.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0, 0, 50f);
            text2.GetComponents<TypefaceAnimator>()[0].progress = 0f;
            text2.GetComponents<TypefaceAnimator>()[1].progress = 0f;

            // -3 is the same speed InitUnit sets for divisions below 3.
            laser[0].material.SetFloat("_X_speed", -3f);

            if (images != null)
            {
                foreach (GameObject _obj in images)
                {
                    if (_obj)
                    {
                        Destroy(_obj);
                    }
                }
            }
            if (scripts != null)
            {
                foreach (GameObject _obj in scripts)
                {
                    if (_obj)
                    {
                        Destroy(_obj);
                    }
                }
            }

            // Stops the watcher so it cannot start a second Close after this one.
            if (clickSkip != null)
            {
                StopCoroutine(clickSkip);
                clickSkip = null;
            }

            cutinUnit.SetActive(false);
            cutinGrp.SetActive(false);
            title.SetActive(false);

            isPlay = false;

            // For unit cut-ins this measures from the last graphic cut-in's stamp, or from zero if
            // none ran.
            var processtime = Time.realtimeSinceStartup - exec_time;
            CDebug.Logx(CDEnum.BTL, "<color=#008844>＋カットイン終了--[処理時間：" + processtime.ToString("0.00000") + "]</color>");
        }

        private IEnumerator ClickSkip()
        {
            while (isPlay)
            {
                // GetMouseButtonUp is true only in the frame the left button is released.
                if (Input.GetMouseButtonUp(0))      // クリックスキップ
                {
                    isPlay = false;
                    CDebug.Logx(CDEnum.BTL, "カットイン クリック スキップ");
                    // Jumps every running DOTween tween to its end, not only this cut-in's.
                    DOTween.CompleteAll();
                    
                    if (title.activeSelf)
                    {
                        // Forcing progress to 1 shows the typed text fully at once.
                        title.GetComponents<TypefaceAnimator>()[0].progress = 1f;
                        title.GetComponents<TypefaceAnimator>()[1].progress = 1f;
                    }
                    if (text2.activeSelf)
                    {
                        text2.GetComponents<TypefaceAnimator>()[0].progress = 1f;
                        text2.GetComponents<TypefaceAnimator>()[1].progress = 1f;
                    }
                    StartCoroutine(Close());
                    break;
                }
                // Waits one frame between checks.
                yield return null;
            }
        }

        #region -----[ data ]-----

        /// <summary>
        /// Script line positions: it enters from X 960 and leaves at -2560 for divisions below 3,
        /// mirrored otherwise, always at Y -88.
        /// </summary>
        class CutinScriptData
        {
            public string script;
            public Vector2 start;
            public Vector2 middle;
            public Vector2 end;
            public int xoffset;

            public CutinScriptData(string s, int d)
            {
                script = s;
                if (d < 3)
                {
                    start = new Vector2(960f, -88f);
                    middle = new Vector2(0f, -88f);
                    end = new Vector2(-2560f, -88f);
                    xoffset = -200;
                }
                else
                {
                    start = new Vector2(-960f, -88f);
                    middle = new Vector2(0f, -88f);
                    end = new Vector2(2560f, -88f);
                    xoffset = 200;
                }
            }
        }

        /// <summary>
        /// Portrait positions and facing: flip becomes the X scale, so -1 mirrors the image for
        /// divisions from 3 up.
        /// </summary>
        class CutinUnitData
        {
            public int flip;
            public Vector2 start;
            public Vector2 middle;
            public Vector2 end;
            public int xoffset;
            public CutinUnitData(int d, int y)
            {
                SetPosition(d, y);
            }

            private void SetPosition(int d, int yo)
            {
                if (d < 3)
                {
                    flip = 1;
                    start = new Vector2(640f, yo);
                    middle = new Vector2(0f, yo);
                    end = new Vector2(-1792f, yo);
                    xoffset = -200;
                }
                else
                {
                    flip = -1;
                    start = new Vector2(-640f, yo);
                    middle = new Vector2(0f, yo);
                    end = new Vector2(1792f, yo);
                    xoffset = 200;
                }
            }
        }

        #endregion -----[ data ]-----


        #region //
        private void Start()
        {
        }
        private void Update()
        {
        }
        #endregion //
    }
}
