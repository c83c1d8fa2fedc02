/*
 * Plays assist cut-ins, one screen slot per CutinCode. SetPlay must run before each play: it
 * groups the laser images and resets the play flags. CutinUnit stores the codes and InitUnit
 * prepares each slot's background, unit sprite, phrase text and laser direction, adding one to
 * isMove per slot. PlayUnit then shows the title and builds staggered DOTween sequences, each of
 * which lowers isMove when its background closes. Close waits for isMove to reach zero, resets and
 * hides everything, and clears isPlay; ClickSkip can force the same close on any key press.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;
using CoreSystem;

namespace BattleSystem {
    public class AssistCutinControl : MonoBehaviour
    {
        /// <summary>
        /// Provides battleDivision, where InitUnit looks up each unit's sprite name.
        /// </summary>
        public BattleCalc calc;
        public BattleView view;
        public GameObject title;
        public List<GameObject> cutins;
        public List<GameObject> cutinBG;

        public List<GameObject> line;

        public List<GameObject> image;
        public List<GameObject> text;

        public List<UnityEngine.UI.RawImage> laserObject;
        /// <summary>
        /// Built by SetPlay as three slots of two images; this class only changes the material of
        /// image [i][0].
        /// </summary>
        public List<List<UnityEngine.UI.RawImage>> laser;
        [HideInInspector] public List<GameObject> images;
        [HideInInspector] public List<GameObject> scripts;
        public bool isPlay;
        /// <summary>
        /// Number of cut-ins still animating: InitUnit adds one per code, each text sequence's
        /// closing tween takes one away, and Close waits until it reaches zero.
        /// </summary>
        int isMove;
        /// <summary>
        /// Makes sure the title's closing animation starts once per play; only SetPlay sets it back
        /// to false.
        /// </summary>
        bool endTitle;

        List<CutinCode> code;
        CutinScriptData script;
        CutinUnitData unit;
        int yoffset;
        string voice;

        Coroutine clickSkip;

        public void SetPlay()
        {
            // Slot i takes laserObject entries i*2 and i*2+1 (slot 1 gets entries 2 and 3), so
            // laserObject needs at least six entries.
            laser = new List<List<UnityEngine.UI.RawImage>>();
            isPlay = true;
            endTitle = false;
            for(var i=0;i<3;i++){
                laser.Add(new List<UnityEngine.UI.RawImage>());
                for(var a=0;a<2;a++){
                    laser[i].Add(laserObject[i*2+a]);
                }
            }
        }

        //カットイン生成の起点メソッド
        public void CutinUnit(List<CutinCode> cc)
        {
            // Every slot list (cutins, cutinBG, image, text) is indexed by code position, so each
            // needs code.Count entries, and laser has only three rows.
            code = cc;

            InitUnit();
            StartCoroutine(PlayUnit());
        }

        //ユニットカットインの初期設定
        void InitUnit()
        {
            for(var i=0;i<code.Count;i++){
                isMove++;
                CDebug.Logx(CDEnum.BTL, $"アシストカットイン[{i}]の準備：{code[i].unit}");
                // The second value of the offset for this code's id becomes the vertical position
                // of the unit image.
                yoffset = CutinOffset.GetOffset(code[i].id)[1];
                string txt = code[i].text;
                voice = code[i].voice;

                CDebug.Logx(CDEnum.BTL,"Text=" +code[i].text);
                PlayVoice();

                //カットインの背景面を展開
                cutinBG[i].GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);

                //カットイン図に関する初期設定
                unit = new CutinUnitData(code[i].divi, yoffset);

                image[i].transform.localScale = new Vector3(unit.flip, 1f, 1f);
                image[i].GetComponent<RectTransform>().anchoredPosition = unit.start;
                // Loads "bf/" plus the first image1 entry of the unit at code.unit in division
                // code.divi.
                image[i].GetComponent<Image>().sprite = AssetLoad.Load<Sprite>("bf/" + calc.battleDivision[code[i].divi].unit[code[i].unit].unitDatas.image1[0]);
                image[i].GetComponent<Image>().SetNativeSize();
                // Copies the sprite's own pivot, normalised to 0–1: a pivot of (256, 0) on a
                // 512×1024 sprite gives (0.5, 0).
                image[i].GetComponent<RectTransform>().pivot = new Vector2(image[i].GetComponent<Image>().sprite.pivot.x / image[i].GetComponent<Image>().sprite.rect.width, image[i].GetComponent<Image>().sprite.pivot.y / image[i].GetComponent<Image>().sprite.rect.height);

                //カットフレーズ
                script = new CutinScriptData(txt, code[i].divi);
                text[i].GetComponent<TextMeshProUGUI>().text = script.script;
                text[i].GetComponent<RectTransform>().anchoredPosition = script.start;

                // Divisions below 3 enter from the right and scroll the laser at -3; the others
                // are mirrored and use +3.
                if(code[i].divi<3){
                    laser[i][0].material.SetFloat("_X_speed", -3f);
                }else{
                    laser[i][0].material.SetFloat("_X_speed", 3f);
                }
            }
        }

        //タイトル生成のメソッド
        IEnumerator PlayUnit()
        {
            title.SetActive(true);
            // Durations are scaled by view.xWait; with xWait = 2 the first title animation runs
            // for 3s after a 1s delay.
            title.GetComponents<TypefaceAnimator>()[0].duration = 1.5f * view.xWait;
            title.GetComponents<TypefaceAnimator>()[0].delay = 0.5f * view.xWait;
            title.GetComponents<TypefaceAnimator>()[0].Play();

            for(var i =0;i<code.Count;i++){
                CDebug.Logx(CDEnum.BTL, $"カットイン(Unit[{code[i].unit}]code[{i}].divi={code[i].divi})開始");
                cutinBG[i].GetComponent<UVScroll>().Play(code[i].divi);
                cutins[i].SetActive(true);
                // unit and script still hold the last slot from InitUnit, so they are rebuilt for
                // slot i before its tweens read them.
                unit = new CutinUnitData(code[i].divi, CutinOffset.GetOffset(code[i].id)[1]);
                script = new CutinScriptData(code[i].text, code[i].divi);

                // Slot i starts 0.25*i seconds late. With xWait = 1 and divi < 3, the background
                // opens over 0.5s while the image slides from 640 to 0, then drifts to -200 over
                // 2s, then rushes off to -1792 over 1s.
                Sequence sq = DOTween.Sequence()
                    .AppendInterval(0.25f*i);
                sq.Append(cutinBG[i].GetComponent<RectTransform>().DOScaleY(0f, 0.5f * view.xWait).From())
                    .Join(image[i].GetComponent<RectTransform>().DOAnchorPosX(unit.middle.x, 0.5f * view.xWait))
                    .Append(image[i].GetComponent<RectTransform>().DOAnchorPosX(unit.xoffset, 2f * view.xWait).SetDelay(0.4f))
                    .Append(image[i].GetComponent<RectTransform>().DOAnchorPosX(unit.end.x, 1f * view.xWait).SetEase(Ease.InExpo))
                    .AppendInterval(0.1f)
                    .AppendCallback(() => {TitleEnd(title);});

                // The text follows the same path with its own positions, and its last step
                // collapses the background, which is where this slot is counted out of isMove.
                Sequence textSq = DOTween.Sequence()
                    .AppendInterval(0.25f*i);
                textSq.Append(text[i].GetComponent<RectTransform>().DOAnchorPosX(script.middle.x, 0.5f * view.xWait).SetDelay(1.0f*view.xWait))
                    .Join(text[i].GetComponent<RectTransform>().DOAnchorPosX(script.xoffset, 2f * view.xWait).SetDelay(0.4f*view.xWait))
                    .Append(text[i].GetComponent<RectTransform>().DOAnchorPosX(script.end.x, 1f * view.xWait).SetEase(Ease.InExpo))
                    .AppendInterval(0.5f)
                    .Append(cutinBG[i].GetComponent<RectTransform>().DOScaleY(0f, 0.5f * view.xWait).OnComplete(() => {
                        CDebug.Logx(CDEnum.BTL,"<color=red>###アシスト実行終了###</color>");
                        isMove--;
                    }));
            }
            // Stops any skip watcher from an earlier play, so only one watcher polls input.
            if (clickSkip != null) {
                StopCoroutine(clickSkip);
                clickSkip = null;
            }
            if(clickSkip == null){
                clickSkip = StartCoroutine(ClickSkip());
            }
            // Close starts at once but only tears down after every slot has lowered isMove.
            StartCoroutine(Close());
            yield break;
        }

        //ボイス再生メソッド
        void PlayVoice()
        {
        }

        //タイトルテキスト終了メソッド
        void TitleEnd(GameObject obj)
        {
            // Every slot's sequence calls this, but only the first call plays the title's second
            // TypefaceAnimator.
            if (!endTitle)
            {
                endTitle = true;
                CDebug.Logx(CDEnum.BTL, $"タイトルエンド処理:={obj}");
                if (obj != null && obj.activeSelf)
                {
                    obj.GetComponents<TypefaceAnimator>()[0].duration = 1.5f * view.xWait;
                    obj.GetComponents<TypefaceAnimator>()[1].Play();
                }
            }
        }

        //カットイン終了の余白→終了
        public IEnumerator Close()
        {
            CDebug.Logx(CDEnum.BTL, $"終了処理待機：{isMove}");
            // The wait is given the condition isMove > 0, so it depends on every slot's closing
            // tween running to its end.
            yield return new WaitForSecondsSkipFunc(-1f, () => { return isMove > 0; });
            CDebug.Logx(CDEnum.BTL, $"<color=red>！終了処理開始！</color>：{isMove}");


            for(var i =0;i<code.Count;i++){
                cutinBG[i].GetComponent<UVScroll>().Stop();
                title.GetComponent<Text>().color = Color.white;
                title.GetComponents<TypefaceAnimator>()[0].progress = 0f;
                title.GetComponents<TypefaceAnimator>()[1].progress = 0f;
                // Puts the title back at its starting position and colour so the next play starts
                // from the same state.
                title.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0f, 220f, 0f);
                cutinBG[i].GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
                cutinBG[i].GetComponent<RectTransform>().localEulerAngles = Vector3.zero;
            }

            for(var i =0;i<code.Count;i++){
                // Every laser is set back to -3, whatever side its slot used.
                laser[i][0].material.SetFloat("_X_speed", -3f);
            }

            if (clickSkip != null) {
                StopCoroutine(clickSkip);
                clickSkip = null;
            }

            for(var i = 0;i<code.Count;i++){
                cutins[i].SetActive(false);
            }

            title.SetActive(false);
            // isPlay stays true for another 0.5*xWait seconds after the objects are hidden.
            yield return new WaitForSeconds(0.5f * view.xWait);
            isPlay = false;
            CDebug.Logx(CDEnum.BTL,"カットイン終了");
        }

        //クリックスキップ処理
        IEnumerator ClickSkip()
        {
            while (isPlay)
            {
                // Any key or mouse button skips; the loop ends by itself once isPlay turns false.
                if (Input.anyKeyDown)
                {
                    isPlay = false;
                    CDebug.Logx(CDEnum.BTL,"カットイン クリック スキップ");
                    // CompleteAll completes every active DOTween tween, not just this cut-in's.
                    DOTween.CompleteAll();
                    if (title.activeSelf)
                    {
                        title.GetComponents<TypefaceAnimator>()[0].progress = 1f;
                        title.GetComponents<TypefaceAnimator>()[1].progress = 1f;
                    }
                    StartCoroutine(Close());
                    break;
                }
                yield return null;
            }
        }

        // Start is called before the first frame update
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {

        }

        /// <summary>
        /// Screen positions for the phrase text: divisions below 3 slide in from x = 720 to 240,
        /// drift to -200, then leave at -1600; the others use the mirrored values.
        /// </summary>
        private class CutinScriptData
        {
            public string script;
            public Vector2 start;
            public Vector2 middle;
            public Vector2 end;
            public int xoffset;

            public CutinScriptData(string s, int d)
            {
                script = s;

                if(d < 3){
                    start = new Vector2(720f,-48f);
                    middle = new Vector2(240f,-48f);
                    end = new Vector2(-1600f, -48f);

                    xoffset = -200;
                }else{
                    start = new Vector2(-720f,-48f);
                    middle = new Vector2(-240f,-48f);
                    end = new Vector2(1600f, -48f);

                    xoffset = 200;
                }
            }
        }

        /// <summary>
        /// Screen positions and horizontal flip for the unit image, kept at the vertical offset
        /// passed in.
        /// </summary>
        private class CutinUnitData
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

            void SetPosition(int d, int yo)
            {
                if(d < 3)
                {
                    // 1 keeps the sprite as drawn, -1 mirrors it through localScale.x for
                    // divisions 3 and up.
                    flip = 1;

                    start = new Vector2(640f, yo);
                    middle = new Vector2(0f, yo);
                    end = new Vector2(-1792f, yo);

                    xoffset = -200;
                }else{
                    flip = -1;

                    start = new Vector2(-640f, yo);
                    middle = new Vector2(0f, yo);
                    end = new Vector2(1792f, yo);

                    xoffset = 200;
                }
            }
        }
    }
}
