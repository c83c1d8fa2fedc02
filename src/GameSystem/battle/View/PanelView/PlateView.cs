/*
 * Drives one skill chip panel shown during a battle action. Init places it over a target through
 * the base class, SetPlate loads its sprite and count text, and Play starts one of three
 * coroutines for offence, defence or environment mode. Each coroutine marks the panel as moving
 * and waits count*wait seconds of real time, which staggers several panels. It then recolours the
 * text, activates the object, slides the panel in, waits on the view's skip state, and finally
 * calls OnDelete, which unregisters the panel from UnitMotionControl and destroys it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CoreSystem;
using TMPro;
using UnityEngine;
using UnityEngine.Rendering.PostProcessing;
using UnityEngine.Serialization;
using UnityEngine.UI;

namespace BattleSystem
{
    /// <summary>
    /// 攻撃パネル用
    /// </summary>
    public class PlateView : PanelViewBase
    {
        private Sprite plate;
        private int _target;
        public TextMeshProUGUI txt;
        private bool isMove;
        private Coroutine viewPanel;

        /// <summary>
        /// Index into magni for defence panels, so it must be 0 to 2.
        /// </summary>
        [HideInInspector] public int multipleDef;
        /// <summary>
        /// Index into magni for environment panels, so it must be 0 to 2.
        /// </summary>
        public int multipleEnv;

        /// <summary>
        /// Scale presets, one per index: 0.8, 0.65 and 0.5 on x and y.
        /// </summary>
        private List<Vector3> magni = new List<Vector3>()
            {new Vector3(0.8f, 0.8f, 1f), new Vector3(0.65f, 0.65f, 65f), new Vector3(0.5f, 0.5f, 5f)};

        /// <summary>
        /// The coroutine loads the sprite synchronously through AssetLoad and ends in the same
        /// frame.
        /// </summary>
        public IEnumerator SpriteLoad(string fn)
        {
            CDebug.Logx(CDEnum.BTL, "<b>パネル画像読込:" + fn + "</b>");
            this.GetComponent<Image>().sprite = AssetLoad.Resource<Sprite>("chip_battle_skill:chip_battle_skill_" + fn);
            yield break;
        }
        public void Init(int unit, Camera cam,GameObject parent, Transform target, Vector2 offset, BattleView bv, UnitMotionControl umc)
        {
            // Order matters: OnConvert needs the camera and HUD that SetCamera stores.
            Init(unit, bv, umc);
            SetCamera(cam,parent);
            OnConvert(target, offset);
        }

        public void SetPlate(string fn)
        {
            // The input takes the form "name;count". For example, "abc;3" shows "x3" and loads the
            // sprite for "abc", while "abc" alone leaves the text empty.
            var data = fn.Split(';');
            txt.text = data.Length > 1 ? "x" + data[1] : "";
            StartCoroutine(SpriteLoad(data[0]));
        }

        #region 攻撃パネル出現
        //攻撃パネル出現
        private IEnumerator OffensePlate(float wait, int divi, int unit, int count)
        {
            isMove = true;

            // Real-time wait, unaffected by Time.timeScale. The panel with count 2 and wait 0.1
            // appears after 0.2 s.
            yield return new WaitForSecondsRealtime(count * wait);

            txt.color = new Color(240f / 255f, 220f / 255f, 20f / 255f);
            CDebug.Logx(CDEnum.BTL, "　⇨[" + divi + "組" + unit + "番]攻撃パネル:" + txt.color);

            OnView();
            gameObject.SetActive(true);

            // Slides 280 units toward the centre: panels left of their parent's origin move right,
            // and all others move left.
            int a = -280;
            if (GetComponent<RectTransform>().localPosition.x < 0f)
            {
                a = -a;
            }

            MoveAttackPanelView(a);

            // Holds the panel on screen under control of view.isClickSkip, then removes it.
            yield return new WaitForSecondsSkipFunc(-1, () => !view.isClickSkip);

            OnDelete();
        }
        #endregion

        #region 防御パネル出現
        private IEnumerator DefensePlate(float wait, int divi, int unit, int count)
        {
            isMove = true;
            GetComponent<RectTransform>().localScale = magni[multipleDef];

            yield return new WaitForSecondsRealtime(count * wait);

            txt.color = new Color(240f / 255f, 220f / 255f, 20f / 255f);
            CDebug.Logx(CDEnum.BTL, "　⇨[" + divi + "組" + unit + "番]防御パネル:" + txt.color);

            OnView();
            gameObject.SetActive(true);

            // Groups below 3 slide 25 units left, and all other groups slide 25 units right.
            int a = divi < 3 ? -25 : 25;
            MoveDefensePanelView(a);

            yield return new WaitForSecondsSkipFunc(-1, () => !view.isClickSkip);

            OnDelete();
        }
        #endregion


        #region 環境攻撃パネル出現
        private IEnumerator FieldPlate(float wait, int divi, int unit, int count)
        {
            isMove = true;
            GetComponent<RectTransform>().localScale = magni[multipleEnv];

            yield return new WaitForSecondsRealtime(count * wait);

            txt.color = new Color(240f / 255f, 32f / 255f, 32f / 255f);
            CDebug.Logx(CDEnum.BTL, "　⇨[" + divi + "組" + unit + "番]環境パネル:" + txt.color);

            OnView();
            gameObject.SetActive(true);

            // Used with From(), so groups below 3 start 5 units left of their position and return
            // to it.
            int a = divi < 3 ? -5 : 5;
            MoveEnvironmentPanelView(a);

            yield return new WaitForSecondsSkipFunc(-1, () => !view.isClickSkip);

            OnDelete();
        }
        #endregion

        public void Play(float wait, int divi, int unit, int count, int mode)
        {
            // Modes 0, 1 and 2 select offence, defence and environment; any other mode starts
            // nothing.
            switch (mode)
            {
                case 0:
                    StartCoroutine(OffensePlate(wait, divi, unit, count));
                    break;
                case 1:
                    StartCoroutine(DefensePlate(wait, divi, unit, count));
                    break;
                case 2:
                    StartCoroutine(FieldPlate(wait, divi, unit, count));
                    break;
            }
        }

        //必ず実行する
        public void OnDelete()
        {
            // isMove is set only by the coroutines and cleared here, so a second call does
            // nothing.
            if (isMove)
            {
                CDebug.Logx(CDEnum.BTL, $"削除開始({gameObject.name}) UMC={UMC}");
                // UMC can be null when Init received none; the panel is then only destroyed.
                if(UMC != null)
                    UMC.DelPlateList(gameObject);
                Destroy(gameObject);
                OnClose();
                isMove = false;
            }
        }
    }
}
