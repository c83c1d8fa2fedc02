/*
 * Counts up the numeric results of a battle, then stamps the win or loss mark. CreateResultValue
 * reads master.resultCode and starts ViewResult, which waits on master.isViewStart. It then runs
 * staggered int tweens through properties whose setters rewrite their labels, and waits on
 * counter. Next it animates the mark, and at the end it calls OnSkip on the waits that
 * ResultRewardControl and ResultUnitControl hold on the shared ResultControl.
 */
using CoreSystem;
using DataSet;
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace BattleSystem
{
    /// <summary>
    /// 戦闘結果の数値表示
    /// </summary>
    public class ResultValueControl : MonoBehaviour
    {
        public BattleView _view;
        public ResultControl master;
        public TextMeshProUGUI resultText;
        public TextMeshProUGUI damageText;
        public TextMeshProUGUI expText;
        public TextMeshProUGUI scoreText;
        public TextMeshProUGUI goldText;
        public TextMeshProUGUI lowLoyalty;
        public List<TextMeshProUGUI> rewardText;
        public Image mark;
        public TextMeshProUGUI markText;
        public GameObject panel;

        public List<Sprite> markImage;

        private ResultCode _co;

        private int _res;
        /// <summary>
        /// Each backing field pairs with a property whose setter also updates its label, so a tween
        /// that writes the property redraws the number on every step.
        /// </summary>
        private int res
        {
            get => _res;
            set
            {
                _res = value;
                resultText.text = _res.ToString();
            }
        }
        private int _dam;
        private int dam
        {
            get => _dam;
            set
            {
                _dam = value;
                damageText.text = _dam.ToString();
            }
        }
        private int _exp;
        private int exp
        {
            get => _exp;
            set
            {
                _exp = value;
                // The +0 format adds a plus sign, e.g. 120 shows as +120, while the initial text
                // set in Start is a bare 0.
                expText.text = _exp.ToString("+0");
            }
        }
        private int _sco;
        private int sco
        {
            get => _sco;
            set
            {
                _sco = value;
                scoreText.text = _sco.ToString("+0");
            }
        }
        private int _gol;
        private int gol
        {
            get => _gol;
            set
            {
                _gol = value;
                goldText.text = _gol.ToString("+0");
            }
        }
        private int _reFood;
        /// <summary>
        /// re0 to re3 drive rewardText[0] to rewardText[3], so rewardText needs at least four
        /// entries.
        /// </summary>
        private int re0
        {
            get => _reFood;
            set
            {
                _reFood = value;
                rewardText[0].text = _reFood.ToString();
            }
        }
        private int _reMagic;
        private int re1
        {
            get => _reMagic;
            set
            {
                _reMagic = value;
                rewardText[1].text = _reMagic.ToString();
            }
        }
        private int _reResource;
        private int re2
        {
            get => _reResource;
            set
            {
                _reResource = value;
                rewardText[2].text = _reResource.ToString();
            }
        }
        private int _reGold;
        private int re3
        {
            get => _reGold;
            set
            {
                _reGold = value;
                rewardText[3].text = _reGold.ToString();
            }
        }

        /// <summary>
        /// Number of tweens that have started and not yet finished; OnStart adds one and OnComplete
        /// removes one.
        /// </summary>
        private int counter;

        // Start is called before the first frame update
        void Start()
        {
            resultText.text = "0";
            damageText.text = "0";
            expText.text = "0";
            scoreText.text = "0";
            goldText.text = "0";
            foreach (var item in rewardText)
            {
                item.text = "0";
            }
            // The mark stays hidden until the counting ends.
            mark.enabled = false;
            markText.enabled = false;
        }

        public void CreateResultValue()
        {
            _co = master.resultCode;
            // _co.image indexes markImage directly.
            mark.sprite = markImage[_co.image];

            markText.text = _co.text;
            this.StartCoroutine(ViewResult());
        }

        private void PlaySound(int n)
        {
            CoreSystem.SoundManager.SoundManager5.Instance.PlaySound("", "effectaudio/" + DataSetDef.STR_BATTLE_SOUNDS[n], 0f);
        }

        IEnumerator ViewResult()
        {
            // Wait tied to master.isViewStart; nothing counts before it ends.
            yield return new WaitForSecondsSkipFunc(-1f, () => !master.isViewStart);

            // Each tween runs from the current value (0 after Start) to the result over
            // _view.xWait seconds. The delays step 0, 0.2, 0.4, 0.6 and 0.8 times master.WaitTime,
            // e.g. with WaitTime 1 gold starts at 0.8 s.
            DOTween.To(() => res, n => res = n, _co.result, 1f * _view.xWait).SetDelay(0 * master.WaitTime).SetEase(Ease.Linear).OnStart(() => { counter++; }).OnComplete(() => { counter--; });
            DOTween.To(() => dam, n => dam = n, _co.damage, 1f * _view.xWait).SetDelay(0.2f * master.WaitTime).SetEase(Ease.Linear).OnStart(() => { counter++; }).OnComplete(() => { counter--; });
            DOTween.To(() => exp, n => exp = n, _co.exp, 1f * _view.xWait).SetDelay(0.4f * master.WaitTime).SetEase(Ease.Linear).OnStart(() => { counter++; }).OnComplete(() => { counter--; });
            DOTween.To(() => sco, n => sco = n, _co.score, 1f * _view.xWait).SetDelay(0.6f * master.WaitTime).SetEase(Ease.Linear).OnStart(() => { counter++; }).OnComplete(() => { counter--; });
            DOTween.To(() => gol, n => gol = n, _co.gold, 1f * _view.xWait).SetDelay(0.8f * master.WaitTime).SetEase(Ease.Linear).OnStart(() => { counter++; }).OnComplete(() => { counter--; });

            // The four reward counters share a 1.0 × WaitTime delay and run together; reward needs
            // at least five entries, since index 4 is read below.
            DOTween.To(() => re0, n => re0 = n, _co.reward[0], 1f * _view.xWait).SetDelay(1f * master.WaitTime).SetEase(Ease.Linear).OnStart(() => { counter++; }).OnComplete(() => { counter--; });
            DOTween.To(() => re1, n => re1 = n, _co.reward[1], 1f * _view.xWait).SetDelay(1f * master.WaitTime).SetEase(Ease.Linear).OnStart(() => { counter++; }).OnComplete(() => { counter--; });
            DOTween.To(() => re2, n => re2 = n, _co.reward[2], 1f * _view.xWait).SetDelay(1f * master.WaitTime).SetEase(Ease.Linear).OnStart(() => { counter++; }).OnComplete(() => { counter--; });
            DOTween.To(() => re3, n => re3 = n, _co.reward[3], 1f * _view.xWait).SetDelay(1f * master.WaitTime).SetEase(Ease.Linear).OnStart(() => { counter++; }).OnComplete(() => { counter--; });

            // Wait tied to counter > 0, that is, to tweens still running.
            yield return new WaitForSecondsSkipFunc(-1f, () => counter > 0);

            mark.enabled = true;
            markText.enabled = true;

            // From() starts the panel at scale 3 and shrinks it to its own scale while the mark
            // and its text fade in.
            panel.transform.DOScale(3, 0.33f * master.moveTime).From().SetEase(Ease.InCubic);

            // Sound 11 plays for the text 勝利, and 12 for any other text.
            mark.DOFade(0, 0.33f * master.moveTime).From().OnStart(() => PlaySound(_co.text == "勝利" ? 11 : 12));
            DOTweenModuleUI.DOFade(markText, 0, 0.33f * master.moveTime).From();

            panel.transform.DOShakePosition(0.5f * master.moveTime, 4, 25).SetEase(Ease.Linear).SetDelay(0.3f);

            // A positive fifth reward value shows the low loyalty label.
            if (_co.reward[4] > 0)
                lowLoyalty.enabled = true;
            yield return new WaitForSecondsRealtime(0.33f * master.moveTime);
            markText.GetComponent<RectTransform>().DOLocalRotate(new Vector3(0, 0, -10), 2).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);

            // These are the fields ResultRewardControl and ResultUnitControl pass by ref into
            // their waits, so both panels must have started their coroutines before this point.
            master.waitEventReward.OnSkip();
            master.waitEventUnit.OnSkip();
        }
    }
}
