/*
 * Positions a battle UI panel over a unit on the HUD canvas and animates it with DOTween slides,
 * shakes, scales and fades, most of them scaled by the battle view's timing factor. A subclass
 * first calls Init and SetCamera. It then calls OnConvert to place the panel, one of the Move…View
 * methods to bring it in, and a Move…Hide method to take it out. FadePlate runs the fade and
 * passes on the caller's completion callback. OnView marks the panel as shown. OnClose raises a
 * flag that Update polls each frame, so the GameObject is destroyed on the next Update after
 * closing.
 */
using System;
using CoreSystem.SoundManager;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.Rendering.PostProcessing;
using UnityEngine.Serialization;
using UnityEngine.UI;

namespace BattleSystem
{
    /// <summary>
    /// パネル表示ベースクラス
    /// </summary>
    public abstract class PanelViewBase : MonoBehaviour
    {
        /// <summary>
        /// Supplies xWait, which multiplies most tween durations and delays below, so a larger
        /// value slows the animations.
        /// </summary>
        protected BattleView view;
        protected UnitMotionControl UMC; //当たり判定の為にmonoを渡す
        protected int unit;
        /// <summary>
        /// Both are assigned by SetCamera and read by OnConvert, so SetCamera must run before any
        /// conversion.
        /// </summary>
        private Camera _viweCamera;
        private GameObject _HUD;
        private bool _isShow;
        /// <summary>
        /// Set true by OnView and false by OnClose; subclasses can read it but not assign it.
        /// </summary>
        protected bool isShow { get { return _isShow; } private set { _isShow = value; } }
        private bool _isDestroy;
        /// <summary>
        /// Raised only by OnClose and consumed by IsDestroy on the next Update.
        /// </summary>
        protected bool isDestroy { get { return _isDestroy; } private set { _isDestroy = value; } }

        private void Awake()
        {
            isDestroy = false;
            isShow = false;
        }

        protected void Init(int u, BattleView bv, UnitMotionControl umc)
        {
            unit = u;
            view = bv;
            UMC = umc;
        }

        protected void SetCamera(Camera c, GameObject obj)
        {
            _viweCamera = c;
            _HUD = obj;

            transform.localScale = Vector3.one;
        }

        /// <summary>
        /// パネルを対象の座標へ移動させる
        /// </summary>
        /// <param name="target">対象の座標</param>
        /// <param name="offset"></param>
        protected void OnConvert(Transform target, Vector2 offset)
        {
            CDebug.Logx(CDEnum.BTL, $"{target.gameObject.name}.座標変換前：{target.position}");

            // ワールド座標をビューポート座標に変換
            Vector2 posViewPort = _viweCamera.WorldToViewportPoint(target.position);
            // ビューポート座標をUIの座標に変換
            RectTransform canvasRect = _HUD.GetComponent<RectTransform>();
            // Maps viewport 0..1 onto the canvas size, measured from the canvas centre. For
            // example, a 1920-wide canvas with viewport x 0.75 and offset 0 gives 0.75*1920 - 960
            // = 480.
            Vector2 posUI = new Vector2(
                posViewPort.x * canvasRect.sizeDelta.x - canvasRect.sizeDelta.x * 0.5f + offset.x,
                posViewPort.y * canvasRect.sizeDelta.y - canvasRect.sizeDelta.y * 0.5f + offset.y);

            CDebug.Logx(CDEnum.BTL, $"　　└─>{target.gameObject.name}.座標変換後：{posUI}");

            GetComponent<RectTransform>().anchoredPosition = posUI;
        }


        //ダメージパネル移動アニメーション
        protected void MoveDamagePanel(float X)
        {
            CDebug.Logx(CDEnum.BTL, $"ダメージパネル移動：{gameObject.name} /X={X}");
            var pos = new Vector3(X, this.GetComponent<RectTransform>().position.y, 0f);

            // Rises 30 world units over 0.25*xWait with an overshooting ease. It then shakes for a
            // fixed 0.25 s with strength 5 and vibrato 20, a step that does not scale with xWait.
            DOTween.Sequence()
                .Append(this.GetComponent<RectTransform>().DOMoveY(30, 0.25f*view.xWait).SetRelative(true).SetEase(Ease.OutBack))
                .Append(this.GetComponent<RectTransform>().DOShakePosition(0.25f, 5, 20, 90, false, false));
        }

        //ダメージパネル移動アニメーション
        protected void MoveDamagePanelHide(Action callback)
        {
            // The scale change is relative: x grows by 2.5 and z by 1 while y is unchanged. This
            // runs alongside a 0.5 s fade to transparent that ends by calling callback.
            this.GetComponent<RectTransform>().DOScale(new Vector3(2.5f, 0, 1f), 0.25f*view.xWait).SetRelative(true).SetEase(Ease.OutCubic);
            FadePlate(0f, 0.5f, 0f, callback);
        }

        //画面下部にあるトリガーアニメーション出現
        protected void MoveAttackPanelView(float X)
        {
            CDebug.Logx(CDEnum.BTL, $"攻撃パネル移動出現：{gameObject.name} /X={X}");
            // Relative slide, so X is an offset from the current anchored position, not a target.
            GetComponent<RectTransform>().DOAnchorPosX(X, 0.5f*view.xWait).SetRelative(true).SetEase(Ease.OutCubic);
        }

        protected void MoveAttackPanelHide(Action callback)
        {
            // Drops 80 units after a fixed 0.5 s delay. The fade to zero starts at once and lasts
            // 1.0*xWait, so the callback fires after the fade rather than after the drop.
            GetComponent<RectTransform>().DOAnchorPosY(-80, 0.5f*view.xWait).SetRelative(true).SetDelay(0.5f).SetEase(Ease.OutCubic);
            FadePlate(0f, 1f, 0f, callback);
        }

        //防御パネル出現
        protected void MoveDefensePanelView(float X)
        {
            CDebug.Logx(CDEnum.BTL, $"防御パネル移動出現：{gameObject.name} /X={X}");
            GetComponent<RectTransform>().DOAnchorPosX(X, 0.5f * view.xWait).SetRelative(true).SetEase(Ease.OutCubic);
        }

        protected void MoveDefensePanelHide(Action callback)
        {
            // Same pattern as the attack hide, but it drops 50 units and fades over 0.5*xWait.
            GetComponent<RectTransform>().DOAnchorPosY(-50, 0.5f*view.xWait).SetRelative(true).SetDelay(0.5f).SetEase(Ease.OutCubic);
            FadePlate(0f, 0.5f, 0f, callback);
        }

        //環境攻撃パネル出現
        protected void MoveEnvironmentPanelView(float X)
        {
            CDebug.Logx(CDEnum.BTL, $"環境パネル移動出現：{gameObject.name} /X={X}");
            // From() makes the panel start X units away and slide back to where it already sits.
            GetComponent<RectTransform>().DOAnchorPosX(X, 0.5f*view.xWait).From().SetRelative(true).SetEase(Ease.OutCubic);
        }

        protected void MoveEnvironmentPanelHide(Action callback)
        {
            // Slides 50 units right after the fixed delay while fading out.
            GetComponent<RectTransform>().DOAnchorPosX(50, 0.5f*view.xWait).SetRelative(true).SetDelay(0.5f).SetEase(Ease.OutCubic);
            FadePlate(0f, 0.5f, 0f, callback);
        }

        /// <summary>
        /// Fades every Image and TextMeshProUGUI found on the object or under it to alpha fade.
        /// Only the fades of components on the object itself carry the callback. If the object
        /// itself has neither component, callback is never invoked.
        /// </summary>
        protected void FadePlate(float fade, float time, float delay, Action callback)
        {
            if (GetComponent<Image>())
                GetComponent<Image>().DOFade(fade, time*view.xWait).SetDelay(delay*view.xWait).SetEase(Ease.Linear).OnComplete(() =>
                {
                    callback();
                });

            if (GetComponentInChildren<Image>())
            {
                GetComponentInChildren<Image>().DOFade(fade, time*view.xWait).SetDelay(delay*view.xWait).SetEase(Ease.Linear);
            }

            if (GetComponent<TextMeshProUGUI>())
                GetComponent<TextMeshProUGUI>()
                    .DOFade(fade, time * view.xWait).SetDelay(delay * view.xWait).SetEase(Ease.Linear)
                    .OnComplete(() => { callback(); });

            if (GetComponentInChildren<TextMeshProUGUI>())
            {
                GetComponentInChildren<TextMeshProUGUI>().DOFade(fade, time*view.xWait).SetDelay(delay*view.xWait).SetEase(Ease.Linear);
            }
        }

        //アクティベート
        protected void OnView()
        {
            isShow = true;
        }

        //必要枚数だけこの関数が呼ばれる
        protected void OnDelete(int count)
        {
        }

        //必ず実行する
        protected void OnClose()
        {
            // Must run for the panel to be removed; the destroy itself is deferred to the next
            // Update.
            isShow = false;
            isDestroy = true;
        }

        //必ず実行する
        private void IsDestroy()
        {
            if (isDestroy)
            {
                // The flag is cleared before Destroy so later frames do not destroy the object a
                // second time.
                isDestroy = false;
                Destroy(gameObject);
            }
        }

        private void Update()
        {
            IsDestroy();
        }
    }
}
