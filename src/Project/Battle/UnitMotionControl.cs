/*
 * Drives one battle unit's sprite on screen. It places and faces the unit when an action starts,
 * runs the idle breathing tweens and plays the hit, parry, evade, death and revive motions. It
 * also spawns particles, damage numbers, skill panels and ailment effects. ActionInit or
 * StandbyInit must run first, because they fill unitdata, view, calc, the slot index and, for
 * ActionInit, actionCode and defaultPosition, which later calls read. The timed motions share
 * view.isAction as a running-motion counter: each increments it and its tween decrements it on
 * completion, while ClickSkip polls that counter for a key press and raises isSkip, which shortens
 * the waits inside Dead and Resuscitation.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using DG.Tweening;
using GameMaster;
using CoreSystem;
using DataSet;
using UnityEngine;
using StringExtensions = _ExtensionMethods.StringExtensions;
using TransformExtension = _ExtensionMethods.TransformExtension;
using CoreExtensions = CoreSystem.CoreExtensions;

namespace BattleSystem
{
	/// <summary>
	/// One instance per unit sprite; the battle view and calculator it works with are handed in
	/// through CtrlInit or StandbyInit.
	/// </summary>
	public class UnitMotionControl : MonoBehaviour
	{
		/// <summary>
		/// Division index, taken from btldiv in CtrlInit or ac.division in ActionInit and read
		/// through D.
		/// </summary>
		private int divs;
		/// <summary>
		/// Slot within the division: ud.location in CtrlInit, or ac.locate folded into 0–5 in
		/// ActionInit (locate 8 becomes 2). It indexes order, multiPos and the legion position
		/// tables.
		/// </summary>
		private int unit;
		private int size;
		/// <summary>
		/// D and U are combined as D*6+U into the id handed to DamageView and PlateView, so
		/// division 1 slot 4 gives 10.
		/// </summary>
		public int D { get { return divs; } }
		public int U { get { return unit; } }
		public int S { get { return size; } }
		public BattleView view;
		public BattleCalc calc;
		public UnitSpriteControl ctrlSprite;
		public SpriteRenderer sprite;
		public GameObject guideBeacon;
		public List<GameObject> damageTextPrefab;
		public GameObject skillPanelPrefab;
		[HideInInspector]
		public UnitSpriteCode _code;
		[HideInInspector]
		public int isMode;
		[SerializeField]
		private Vector2 _max = new Vector2(0.95f, 1.05f);
		[SerializeField]
		private float _timemin = 2.5f;
		[SerializeField]
		private float _timemax = 3.5f;
		[SerializeField]
		private string state;
		[SerializeField]
		private List<GameObject> effectList;
		private ActionCode actionCode;
		private List<Vector3> singlePos;
		private List<Vector3> multiPos;
		/// <summary>
		/// Sprite position restored after Dead, Resuscitation and WaitClick. It is recorded by
		/// ActionInit, and again by Parrying and Evade before they move the sprite.
		/// </summary>
		private Vector3 defaultPosition;
		/// <summary>
		/// Base sorting order per slot 0–5; ActionInit usually draws the unit one above its base.
		/// </summary>
		private List<int> order;
		public DataSet.UnitData unitdata;

		public bool isClick;
		/// <summary>
		/// Handle of the WaitClick coroutine, kept so a new ActionInit can stop the previous one.
		/// </summary>
		private Coroutine unitMotion;
		[HideInInspector]
		public bool recoveryEvent;
		[HideInInspector]
		public bool waiting = true;
		[HideInInspector]
		public bool isMotion;
		/// <summary>
		/// Handle of the running ClickSkip listener; each motion stops the old one before starting
		/// its own.
		/// </summary>
		private Coroutine clickskip;
		/// <summary>
		/// Raised by ClickSkip on a key press; the skippable waits in Dead and Resuscitation are
		/// given !isSkip as their condition.
		/// </summary>
		private bool isSkip;
		public List<Transform> guideBeacons;
		public List<GameObject> ailmentPrefab;
		public Vector3 defaultStandbyPosition;
		/// <summary>
		/// Ailment particle instances parented to this transform, owned here and destroyed by
		/// ClearAilment.
		/// </summary>
		private List<GameObject> ailment;
		private List<GameObject> effect;
		public Transform standbyScriptBeacon;
		private GameObject attackerBoard;
		private List<GameObject> plates = new List<GameObject>();

		/// <summary>
		/// Start replaces the inspector values: effectList becomes empty, and standbyScriptBeacon
		/// becomes the child named "SkillPanel", which StandbyScriptView needs to exist.
		/// </summary>
		void Start()
		{
			ailment = new List<GameObject>();
			effectList = new List<GameObject>();
			standbyScriptBeacon = transform.Find("SkillPanel");
		}

		/// <summary>
		/// 待機台詞表示イベント
		/// </summary>
		/// <param name="board">ボードオブジェクト</param>
		/// <param name="parent">親オブジェクト</param>
		/// <param name="viewCamera">表示カメラ</param>
		/// <param name="script">会話テキスト</param>
		public void StandbyScriptView(GameObject board, GameObject parent, Camera viewCamera, List<string> script)
		{
			//待機ユニット会話イベント
			attackerBoard = Instantiate(board, parent.transform);
			// The board stays inactive until Init, name and sibling index are set, and only then
			// is shown.
			attackerBoard.SetActive(false);

			CDebug.Logx(CDEnum.BTL, "standbyScriptBeacon(" + gameObject.name + ")=" + standbyScriptBeacon.transform.position);
			attackerBoard.GetComponent<AttackScript>().Init(viewCamera, parent, standbyScriptBeacon, new Vector2(0.0f, 25.0f), view);
			// The object is named "ES :" plus the first script line, so script needs at least one
			// entry.
			attackerBoard.GetComponent<AttackScript>().name = string.Format("ES :" + script[0]);
			// Index 0 puts the board first among the parent's children.
			attackerBoard.transform.SetSiblingIndex(0);
			attackerBoard.gameObject.SetActive(true);
			// The conversation coroutine runs on this MonoBehaviour, so it stops if this object is
			// disabled or destroyed.
			StartCoroutine(attackerBoard.GetComponent<AttackScript>().EncountView(script));
		}

		private void Update()
		{
		}

		#region スプライト関連

		public void SetMaterial(Material mat)
		{
			sprite.material = mat;
		}

		#endregion

		#region ユニットアクション初期化

		/// <summary>
		/// Stores references and identity only; it sets no position, facing or actionCode.
		/// StandbyInit builds on it.
		/// </summary>
		public void CtrlInit(int btldiv, DataSet.UnitData ud, Sprite sp, UnitSpriteControl upc, BattleView bv, BattleCalc bc)
		{
			view = bv;
			calc = bc;
			divs = btldiv;
			unit = ud.location;
			size = ud.unitDatas.size;
			unitdata = ud;
			sprite.sprite = sp;
		}

		/// <summary>
		/// Rebuilds the lists on every call. singlePos[0] is the normal single-target spot and
		/// singlePos[1] the protect spot. multiPos and order are indexed by slot 0–5, with the
		/// first three marked as enemy and the last three as own side.
		/// </summary>
		private void SetPositon()
		{
			singlePos = new List<Vector3>() {
				new Vector3(2.50f, 0, -4f),				// Player
				new Vector3(5.50f, 0, -3f),             // Enemy
			};
			multiPos = new List<Vector3>() {
				new Vector3(3.00f, 3.0f),       // 敵軍①
				new Vector3(4.00f, 1f),			// 敵軍②
				new Vector3(5.00f, -1f),											// 敵軍③
				new Vector3(7.00f, 3.0f),													// 自軍①
				new Vector3(8.00f, 1f),												// 自軍②
				new Vector3(9.00f, -1f),												// 自軍③
			};
			order = new List<int>() {
				-60,-40,-20,
				-50,-30,-10,
			};
		}

		/// <summary>
		/// アクション初期化
		/// </summary>
		public void ActionInit(DataSet.UnitData ud, ActionCode ac, Sprite sp)
		{
			// The position and order lists must exist before the placement below reads them.
			SetPositon();
			actionCode = ac;
			unitdata = ud;
			// Locations 6–11 map onto slots 0–5, so locate 9 uses slot 3; 0–5 pass through.
			unit = ac.locate > 5 ? ac.locate - 6 : ac.locate;
			divs = ac.division;
			sprite.sprite = sp;
			// Base order, overwritten by every branch below; slot 4 starts at -30 and usually ends
			// at -29.
			sprite.sortingOrder = order[unit];
			sprite.material = ctrlSprite.shederMaterialList[0];
			CDebug.Logx(CDEnum.BTL, "開幕継続：" + ac.dawn);
			// The single-target spot is used only when type is 0 or the action is not ranged, and
			// the action does not continue from the opening (dawn false). A protecting unit goes
			// to singlePos[1] at order -100, behind the other listed orders. Every other case uses
			// the slot's multiPos.
			if (ac.type == 0 || !ac.range)
			{
				if (ac.dawn == false)
				{
					if (ac.protect)
					{
						transform.position = singlePos[1];
						sprite.sortingOrder = -100;
					}
					else
					{
						transform.position = singlePos[0];
						sprite.sortingOrder = order[unit] + 1;
					}
				}
				else
				{
					transform.position = multiPos[unit];
					sprite.sortingOrder = order[unit] + 1;
				}
			}
			else
			{
				transform.position = multiPos[unit];
				sprite.sortingOrder = order[unit] + 1;
			}
			CDebug.Logx(CDEnum.BTL, calc.battleDivision[divs].unit[unit] + "の表示順序：" + sprite.sortingOrder + "/" + order[unit]);
			CDebug.Logx(CDEnum.BTL, "表示位置設定 num=" + ac.num + " ac.friendlyFire=" + ac.friendlyFire + " Scale.x=" + guideBeacon.transform.localScale.x);
			// The guide beacon's scale is reset before the branches below may flip it.
			guideBeacon.transform.localScale = new Vector3(1f, 1f, 1f);
			// num above 17 is the enemy side. Enemy normal: position mirrored, sprite flipped.
			// Enemy friendly fire: only the beacon mirrored. Own friendly fire: position and
			// beacon mirrored, sprite flipped. Own normal: nothing mirrored.
			if (ac.num > 17)
			{
				//敵軍側
				if (ac.friendlyFire == false)
				{
					//敵軍は友軍を攻撃しない
					TransformExtension.PositionFlip(transform, true, false, false);           // 水平方向に反転
					sprite.flipX = true;                  // 画像を水平方向に反転
					CDebug.Logx(CDEnum.BTL, "敵軍側通常攻撃");
				}
				else
				{
					TransformExtension.ScaleFlip(guideBeacon.transform, true, false, false);         // 水平方向に反転
					sprite.flipX = false;                   // 画像を水平方向に反転
					CDebug.Logx(CDEnum.BTL, "敵軍側友軍攻撃:" + guideBeacon.transform.localScale.x);
				}
			}
			else
			{
				//自軍側
				if (ac.friendlyFire)
				{
					TransformExtension.PositionFlip(transform, true, false, false);           // 水平方向に反転
					TransformExtension.ScaleFlip(guideBeacon.transform, true, false, false);         // 水平方向に反転
					sprite.flipX = true;                  // 画像を水平方向に反転
					CDebug.Logx(CDEnum.BTL, "自軍側友軍攻撃:" + guideBeacon.transform.localScale.x);
				}
				else
				{
					sprite.flipX = false;                   // 画像を水平方向に反転
					CDebug.Logx(CDEnum.BTL, "自軍側通常攻撃");
				}
			}

			// Recorded after any mirroring, so later restores return to the placed and flipped
			// spot.
			defaultPosition = sprite.transform.position;
			CDebug.Logx(CDEnum.BTL, "戦闘ユニット初期化[" + ac.division + "組" + unit + "番] Pos=" + transform.position);
			CDebug.Logx(CDEnum.BTL, "　└─＞ Beacon.Damage.pos=" + guideBeacons[(int)Beacon.Damage].position);
			// Stops the previous wait so only one WaitClick runs per unit, which makes the null
			// check below always start a fresh one.
			if (unitMotion != null)
			{
				StopCoroutine(unitMotion);
				unitMotion = null;
			}
			CDebug.Logx(CDEnum.BTL, "ユニット待機：" + unitMotion + " view.isClick=" + view.isClick);
			if (unitMotion == null)
			{
				unitMotion = StartCoroutine(WaitClick());
			}
			waiting = false;
		}

		/// <summary>
		/// Units whose dominion is nonzero are turned to face left and their position is mirrored;
		/// dominion 0 is left as placed.
		/// </summary>
		private void EnemyFlip()
		{
			// 反転　true ユニット：左向き
			// 反転：false　ユニット：右向き 
			if (unitdata.dominion != 0)
			{
				sprite.flipX = true;
				TransformExtension.PositionFlip(transform, true, false, false);           // 水平方向に反転
			}
		}

		/// <summary>
		/// 待機ユニット初期化
		/// </summary>
		public void StandbyInit(int btldiv, DataSet.UnitData ud, Sprite sp, UnitSpriteControl upc, BattleView bv, BattleCalc bc, int leg)
		{
			CDebug.Logx(CDEnum.BTL, "待機ユニット初期化[" + btldiv + "組" + ud.location + "番]　名称：" + ud.unique);
			CtrlInit(btldiv, ud, sp, upc, bv, bc);
			// leg 1–3 picks the matching legion table, and any other value falls back to legion1.
			switch (leg)
			{
				case 1:
					transform.position = upc.legion1[unit];
					break;
				case 2:
					transform.position = upc.legion2[unit];
					break;
				case 3:
					transform.position = upc.legion3[unit];
					break;
				default:
					transform.position = upc.legion1[unit];
					break;
			}
			sprite.sortingOrder = upc.layerOrder[U];
			// Mirroring comes after positioning, so it acts on the legion position just set.
			EnemyFlip();
		}

		public void SetLocate(int locate, bool Intercept)
		{
		}

		#endregion ユニットアクション初期化

		#region 待機モーション

		/// <summary>
		/// Handle kept so Normal can restart TweenStop rather than run two at once.
		/// </summary>
		private Coroutine tweenStop;

		/// <summary>
		/// After a wait with no fixed duration tied to view.isAction &gt; 0, it kills the sprite's
		/// tweens without completing them. That can leave the scale mid-loop, so it resets the
		/// scale to one.
		/// </summary>
		private IEnumerator TweenStop()
		{
			yield return new WaitForSecondsSkipFunc(-1, () =>
			{
				return view.isAction > 0;
			});
			sprite.transform.DOKill(false);
			sprite.transform.localScale = Vector3.one;
			state = "Stop";
		}

		/// <summary>
		/// 待機モーション
		/// </summary>
		public void Normal()
		{
			// Starts the infinite yoyo scale loops only when not already Normal, resetting the
			// scale first. X and Y use different eases so the breathing is not uniform.
			CDebug.Logx(CDEnum.BTL, "通常待機モーション：" + unitdata.unique);
			if (state != "Normal")
			{
				CDebug.Logx(CDEnum.BTL, "ノーマルモーション");
				float speed = UnityEngine.Random.Range(_timemin, _timemax);
				sprite.transform.localScale = Vector3.one;
				sprite.transform.DOScaleX(_max.x, speed).SetEase(Ease.InOutQuad).SetLoops(-1, LoopType.Yoyo);
				sprite.transform.DOScaleY(_max.y, speed).SetEase(Ease.InOutSine).SetLoops(-1, LoopType.Yoyo);
				state = "Normal";
			}
			// The material is picked by the first matching flag: H115 or theWorld gives 7, then
			// H114 gives 6, H106_2 gives 5, H104_2 gives 4, H103 gives 8, and anything else gives
			// 0. Only the first case also arranges for the idle tween to be halted.
			if (unitdata.work.CHECK_H115 || calc.theWorld)
			{
				sprite.material = ctrlSprite.shederMaterialList[7];
				//Stop()を無視する
				if (tweenStop.IsNull() != true)
				{
					StopCoroutine(tweenStop);
					tweenStop = null;
				}
				tweenStop = StartCoroutine(TweenStop());
			}
			else if (unitdata.work.CHECK_H114)
			{
				sprite.material = ctrlSprite.shederMaterialList[6];
			}
			else if (unitdata.work.CHECK_H106_2)
			{
				sprite.material = ctrlSprite.shederMaterialList[5];
			}
			else if (unitdata.work.CHECK_H104_2)
			{
				sprite.material = ctrlSprite.shederMaterialList[4];
			}
			else if (unitdata.work.CHECK_H103)
			{
				sprite.material = ctrlSprite.shederMaterialList[8];
			}
			else
			{
				sprite.material = ctrlSprite.shederMaterialList[0];
			}
		}

		/// <summary>
		/// 停止モーション。
		/// </summary>
		public void Stop()
		{
			CDebug.Logx(CDEnum.BTL, "停止モーション：" + unitdata.unique);
			// Resets the scale and marks the unit Stop.
			DOTween.Kill(transform, false);
			sprite.transform.localScale = Vector3.one;
			state = "Stop";
		}

		/// <summary>
		/// ヒットモーション(被ダメ)。時間で制御
		/// </summary>
		public void Hit(float time)
		{
			CDebug.Logx(CDEnum.BTL, "ヒットモーション：" + unitdata.unique);
			state = "Hit";
			isSkip = false;
			// The counter is raised here and lowered in the shake's OnComplete, so ClickSkip keeps
			// listening until the shake ends.
			view.isAction++;
			sprite.transform.DOShakePosition(time, 0.1f, 50, 120f, false, false).OnComplete(delegate
			{
				view.isAction--;
			});
			// Red for 0.1s, held for time, then back to white for 0.1s, so the tint outlasts the
			// shake by 0.2s. A non-full skip completes only transform tweens, so it does not cut
			// this colour tween short.
			DOTween.Sequence().Append(sprite.DOColor(new Color(1, 0, 0), 0.1f)).AppendInterval(time)
				.Append(sprite.DOColor(new Color(1, 1, 1), 0.1f));
			if (clickskip.IsNull() != true)
			{
				StopCoroutine(clickskip);
			}
			clickskip = StartCoroutine(ClickSkip());
		}

		/// <summary>
		/// パリング(ブロック)モーション。時間で制御
		/// </summary>
		public void Parrying(float time, float move)
		{
			// Remembered before the relative move so WaitClick can put the sprite back.
			defaultPosition = sprite.transform.position;
			CDebug.Logx(CDEnum.BTL, "パリング(ブロック)モーション：" + unitdata.unique + " 移動値：" + move);
			state = "Parry";
			isSkip = false;
			view.isAction++;
			SoundManager.SoundManager5.Instance.PlaySound("", "effectaudio/" + DataSetDef.STR_BATTLE_SOUNDS[(int)BTSound.Block], 0);
			if(view.particle) StartCoroutine(PlayParticle(ctrlSprite.commonPrefab[0], "", Beacon.Hit, null));
			// move is a relative X offset, so a negative value pushes the sprite left from where
			// it stands.
			sprite.transform.DOMoveX(move, time).SetRelative().SetEase(Ease.OutQuart).OnComplete(() =>
			{
				view.isAction--;
			});
			if (clickskip.IsNull() != true)
			{
				StopCoroutine(clickskip);
			}
			clickskip = StartCoroutine(ClickSkip());
		}

		/// <summary>
		/// 回避モーション(避け動作)。時間で制御
		/// </summary>
		public void Evade(float time)
		{
			defaultPosition = sprite.transform.position;
			CDebug.Logx(CDEnum.BTL, "イベイドモーション：" + unitdata.unique);
			state = "Avoid";
			isSkip = false;
			view.isAction++;
			SoundManager.SoundManager5.Instance.PlaySound("", "effectaudio/" + DataSetDef.STR_BATTLE_SOUNDS[(int)BTSound.MagicAvoid], 0);
			// Common prefab 1 is used when the unit stands right of the origin and prefab 2
			// otherwise; the particle only plays when view.particle is on.
			if (view.particle) StartCoroutine(PlayParticle(ctrlSprite.commonPrefab[transform.position.x > 0f ? 1 : 2], "", Beacon.Hit, null));
			// The shake is horizontal only, with a strength of 0.25 on X.
			sprite.transform.DOShakePosition(time, new Vector3(0.25f, 0,0), 50, 90f, false, false).OnComplete(()=>
				{
					view.isAction--;
				});
			if (clickskip.IsNull() != true)
			{
				StopCoroutine(clickskip);
			}
			clickskip = StartCoroutine(ClickSkip());
		}

		/// <summary>
		/// 回復待機モーション。
		/// </summary>
		public void Heal()
		{
			// Unlike Normal, it neither checks state nor resets the scale before adding the loops.
			CDebug.Logx(CDEnum.BTL, "回復モーション：" + unitdata.unique);
			state = "Heal";
			float speed = UnityEngine.Random.Range(_timemin, _timemax);
			sprite.transform.DOScaleX(_max.x, speed).SetEase(Ease.InOutQuad).SetLoops(-1, LoopType.Yoyo);
			sprite.transform.DOScaleY(_max.y, speed).SetEase(Ease.InOutSine).SetLoops(-1, LoopType.Yoyo);
		}

		/// <summary>
		/// 死亡モーション。
		/// </summary>
		/// 
		public IEnumerator Dead()
		{
			// Each wait is scaled by view.xWait and ends early once isSkip is set. With xWait 2
			// and no skip, the pauses total 1 + 2 + 3 = 6 seconds.
			CDebug.Logx(CDEnum.BTL, "死亡モーション：" + unitdata.unique);
			isSkip = false;
			state = "Dead";

			if (clickskip.IsNull() != true)
			{
				StopCoroutine(clickskip);
			}
			// A full skip completes every running tween, not only this sprite's. Dead does not
			// raise view.isAction, so the listener only hears keys while another motion holds the
			// counter above zero.
			clickskip = StartCoroutine(ClickSkip(true));
			yield return new WaitForSecondsSkipFunc(0.5f * view.xWait,()=> { return !isSkip; });
			// Material 2 is given a random _Destroyer_Speed_1 while the grey fade runs over the
			// next second.
			sprite.material = ctrlSprite.shederMaterialList[2];

			sprite.material.SetFloat("_Destroyer_Speed_1", UnityEngine.Random.Range(0.000f, 1.000f));
			sprite.material.DOFloat(1, "_GrayScale_Fade_1", 1 * view.xWait);
			yield return new WaitForSecondsSkipFunc(1.00f * view.xWait, ()=> { return !isSkip; });

			SoundManager.SoundManager5.Instance.PlaySound("", "effectaudio/" + DataSetDef.STR_BATTLE_SOUNDS[(int)BTSound.Scele], 0);

			sprite.transform.DOShakePosition(1f * view.xWait, .1f, 35, 120f, false, false);
			// Shakes and squashes to half height while _Destroyer_Value_1 rises to 1 over
			// 1.5×xWait.
			sprite.transform.DOScaleY(0.5f, 1f * view.xWait).SetEase(Ease.OutQuad);

			sprite.material.DOFloat(1, "_Destroyer_Value_1", 1.50f * view.xWait);
			yield return new WaitForSecondsSkipFunc(1.50f * view.xWait, ()=> { return !isSkip; });
			// Completes leftover transform tweens, hides the ailment effects, disables the sprite
			// and restores position and scale, so Resuscitation starts from a known state.
			sprite.transform.DOComplete(false);
			foreach (var a in ailment)
			{
				a.SetActive(false);
			}
			sprite.enabled = false;
			sprite.transform.position = defaultPosition;
			sprite.transform.localScale = Vector3.one;
		}

		/// <summary>
		/// 蘇生モーション。
		/// </summary>
		/// 
		public IEnumerator Resuscitation()
		{
			CDebug.Logx(CDEnum.BTL, "<b>蘇生モーション：</b>" + unitdata.unique);
			// Starts at the half height Dead leaves behind and grows back to full height.
			sprite.transform.localScale = new Vector3(1, .5f, 1);
			isSkip = false;
			state = "Resuscitation";
			if (clickskip.IsNull() != true)
			{
				StopCoroutine(clickskip);
			}
			clickskip = StartCoroutine(ClickSkip(true));
			// The heal-circle particle is loaded before the first pause and plays when the sprite
			// reappears.
			GameObject obj = AssetLoad.Load<GameObject>("particle@KYME_healCircle");
			yield return new WaitForSecondsSkipFunc(0.25f * view.xWait, () => { return !isSkip; });
			sprite.enabled = true;
			if (view.particle) StartCoroutine(PlayParticle(obj, DataSetDef.STR_BATTLE_SOUNDS[(int)BTSound.Heal], Beacon.Bottom, null));
			sprite.material = ctrlSprite.shederMaterialList[3];

			sprite.material.SetFloat("_Destroyer_Speed_1", UnityEngine.Random.Range(0.000f, 1.000f));
			// This step waits for the scale tween itself, not for isSkip, so only a full skip that
			// completes tweens shortens it.
			yield return sprite.transform.DOScaleY(1f, 0.50f * view.xWait).SetEase(Ease.OutQuad).WaitForCompletion();
			sprite.transform.DOJump(sprite.transform.position, 1f, 1, 0.4f).SetEase(Ease.Linear);
			// _Destroyer_Value_1 runs back to 0, reversing Dead; afterwards material 0, the
			// default position and the ailment effects are restored.
			sprite.material.DOFloat(0, "_Destroyer_Value_1", 1.50f * view.xWait);
			yield return new WaitForSecondsSkipFunc(1.50f * view.xWait, () => { return !isSkip; });
			sprite.transform.DOComplete(false);
			sprite.material = ctrlSprite.shederMaterialList[0];
			sprite.transform.position = defaultPosition;
			foreach (var a in ailment)
			{
				a.SetActive(true);
			}
		}

		/// <summary>
		/// 再生モーション。
		/// </summary>
		/// 
		public IEnumerator Recovery(int type, int val, Camera cam, GameObject dammageParent, GameObject panelParent, string life)
		{
			CDebug.Logx(CDEnum.BTL, "再生モーション：" + unitdata.unique + " / recoveryEvent=" + recoveryEvent);
			// Dead, a 0.25×xWait pause and Resuscitation run strictly one after another.
			yield return StartCoroutine(Dead());
			yield return new WaitForSecondsSkipFunc(0.25f * view.xWait, () => { return !isSkip; });
			yield return StartCoroutine(Resuscitation());
			CDebug.Logx(CDEnum.BTL, "再生モーション終了：" + unitdata.unique);
			recoveryEvent = true;
			if(view.viewPlate)
			{
				// "Revive" shows panel J022 and any other life value shows J021. Both use slot -1
				// in the defence row, so the panel sits one spacing step below the status beacon,
				// for example 30 units down when the action is not ranged.
				if (life == "Revive")
				{
					ViewPanels(type, "J022", -1, 1, cam, panelParent);
				}
				else
				{
					ViewPanels(type, "J021", -1, 1, cam, panelParent);
				}
			}
			RecoveryHeal(val, cam, dammageParent);
		}

		/// <summary>
		/// Checks for a key once per frame while view.isAction &gt; 0. The first press completes
		/// all tweens (full) or only this sprite's transform tweens, sets isSkip and ends. If the
		/// counter drops to zero first, it ends without setting isSkip.
		/// </summary>
		public IEnumerator ClickSkip(bool full = false)
		{
			while (view.isAction > 0)
			{
				if (Input.anyKeyDown)
				{
					CDebug.Logx(CDEnum.BTL, "<b>" + unitdata.unique + "のクリック スキップ！！</b> full=" + full);
					if (full)
					{
						DG.Tweening.DOTween.CompleteAll(true);
					}
					else
					{
						sprite.transform.DOComplete(false);
					}
					isSkip = true;
					break;
				}
				yield return null;
			}
		}

		#endregion 待機モーション

		public IEnumerator PlayParticle(GameObject obj, string sound, Beacon beacon, Transform vec = null)
		{
			// A missing prefab ends the coroutine at once.
			if(!obj) yield break;
			CDebug.Logx(CDEnum.BTL, "//パーティクル再生:" + obj.name + " 効果音：" + sound + " 位置：" + vec);
			var eff = Instantiate(obj, gameObject.transform);
			// Waits 3s by default, or the duration of the root ParticleSystem, or else of the
			// first child ParticleSystem found.
			var wait = 3f;
			//子にあるparticleを返す
			if (eff.GetComponent<ParticleSystem>())
			{
				CDebug.Logx(CDEnum.BTL, "ルートにParticleSystemあり:" + eff.name);
				wait = eff.GetComponent<ParticleSystem>().main.duration;
			}
			else
			{
				CDebug.Logx(CDEnum.BTL, "ルートにParticleSystem無し:" + eff.name);
				if (eff.GetComponentInChildren<ParticleSystem>())
				{
					CDebug.Logx(CDEnum.BTL, "子にParticleSystemあり");
					wait = eff.GetComponentInChildren<ParticleSystem>().main.duration;
				}
			}

			// Placed on the named guide beacon unless an explicit transform is given.
			if (vec == null)
			{
				eff.transform.position = guideBeacons[(int)beacon].transform.position;
			}
			else
			{
				eff.transform.position = vec.position;
			}

			EffectData.SetSortingOrder(unit, eff, -1);
			effectList.Add(eff);
			if (StringExtensions.IsEmpty(sound) != true)
			{
				SoundManager.SoundManager5.Instance.PlaySound("", "effectaudio/" + sound, 0);
			}

			//パーティクルがすべて終了するまで待機
			var nextTime = Time.realtimeSinceStartup;
			// Realtime wait, so Time.timeScale does not stretch it; a 1.5s effect with xWait 2
			// lives 3 seconds.
			yield return new WaitForSecondsRealtime(wait * view.xWait);
			nextTime = Time.realtimeSinceStartup - nextTime;
			CDebug.Logx(CDEnum.BTL, "--[<" + obj.name + ">パーティクル再生待ち時間(" + wait + ")：" + nextTime.ToString("0.00000") + "]");
			effectList.Remove(eff);
			// The instance may already be gone if WaitClick cleared the effects, hence the
			// existence check.
			if (eff) Destroy(eff);
		}

		public void SwitchAilmentParticle(bool b)
		{
			// Returns quietly when the ailment list does not exist yet.
			if (CoreExtensions.IsNull(ailment)) return;
			foreach (var n in ailment)
			{
				n.SetActive(b);
			}
		}

		#region ダメージ表示

		/// <summary>
		/// Heal number for Recovery: prefab 2 with a 50-unit upward offset. The local view is the
		/// DamageView and this.view the BattleView, whose damageObjects list takes ownership of the
		/// object.
		/// </summary>
		private void RecoveryHeal(int v, Camera cam, GameObject obj)
		{
			CDebug.Logx(CDEnum.BTL, "UnitMotionControl.RecoveryHeal() ++数値表示++");
			GameObject work = Instantiate(damageTextPrefab[2], obj.transform);
			work.name = string.Format("{0}組-{1}番 DM={2}", D, U, v);
			work.SetActive(false);
			var view = work.GetComponent<DamageView>();
			CDebug.Logx(CDEnum.BTL, "guideBeacons[( int )Beacon.Damage]=" + guideBeacons[(int)Beacon.Damage]);
			view.Init(D * 6 + U, cam, obj, guideBeacons[(int)Beacon.Damage], new Vector2(0f, 50f), this.view, this);
			string s = v.ToString();
			view.SetDamage("Heal", int.Parse(s));
			work.SetActive(true);
			view.Play();
			this.view.damageObjects.Add(work);
		}

		/// <summary>
		/// Shows the number at once and completes on its first step, so callers can yield on it
		/// like the other motions.
		/// </summary>
		public IEnumerator Damage(ActionCode _ac, Camera cam, GameObject obj)
		{
			ViewDamage(_ac, cam, obj);
			yield break;
		}

		/// <summary>
		/// 数字表示
		/// </summary>
		/// <param name="_ac"></param>
		/// <param name="cam"></param>
		/// <param name="obj"></param>
		private void ViewDamage(ActionCode _ac, Camera cam, GameObject obj)
		{
			CDebug.Logx(CDEnum.BTL, "UnitMotionControl.ViewDamage() ++数値表示++");
			// Nothing is shown when the action carries no value.
			if (CoreExtensions.IsNull(_ac.value)) return;

			//ダメージか回復か
			var i = _ac.type == 0 ? 1 : 0;
			i = _ac.mode == "Heal" ? 2 : i;

			GameObject work = Instantiate(damageTextPrefab[i], obj.transform);
			work.name = string.Format("{0}組-{1}番 DM={2}", D, U, _ac.value);
			work.SetActive(false);
			var view = work.GetComponent<DamageView>();
			CDebug.Logx(CDEnum.BTL, "guideBeacons[( int )Beacon.Damage]=" + guideBeacons[(int)Beacon.Damage]);
			view.Init(D*6 + U, cam, obj, guideBeacons[(int)Beacon.Damage], new Vector2(0, 0), this.view, this);
			// Trailing marker characters are stripped before parsing, so "120!" becomes 120. Any
			// other non-digit text makes int.Parse throw.
			string s = _ac.value.TrimEnd('&', '!', '#', '$', '%');

			view.SetDamage(_ac.mode, int.Parse(s));
			work.SetActive(true);
			view.Play();
			this.view.damageObjects.Add(work);
		}
		#endregion ダメージ表示

		#region パネル表示

		public IEnumerator Panel(ActionCode ac, Camera cam, GameObject parent)
		{
			CDebug.Logx(CDEnum.BTL, "パネル表示[" + D + "," + U + "]");
			// Rows are shown in the order attack, defence, environment, passing the row index as
			// m, with one frame yielded after each row.
			for (int i = 0; i < 3; i++)
			{
				List<string> plate = new List<string>();
				switch (i)
				{
					case 0:
						plate = ac.panels.att;
						break;
					case 1:
						plate = ac.panels.def;
						break;
					case 2:
						plate = ac.panels.env;
						break;
					default:
						break;
				}
				for (int c = 0; c < plate.Count; c++)
				{
					// The first empty entry ends that row; entries after it are not shown.
					if (StringExtensions.IsEmpty(plate[c]))
					{
						break;
					}
					else
					{
						// 指定スキルにパネルが入っていたら
						ViewPanels(ac.type, plate[c], c, i, cam, parent);
					}
				}

				yield return null;
			}
		}

		/// <summary>
		/// Reads actionCode, so ActionInit must have run. Row spacing comes from list: defence uses
		/// 24 when ranged and 30 otherwise, environment uses 20 when ranged and 30 otherwise, and
		/// attack steps 36 downward. A ranged defence panel at c=2 sits 48 up.
		/// </summary>
		private void ViewPanels(int type, string fn, int c, int m, Camera cam, GameObject parent)
		{
			if(string.IsNullOrEmpty(fn)) return;
			List<int> list = new List<int>() { 30, 24, 20 };

			Vector2 addvec;
			Transform vec;
			var n = "";
			switch (m)
			{
				case 1:
					vec = guideBeacons[(int)Beacon.Status];
					addvec = new Vector2(0f, list[actionCode.range ? 1 : 0] * c);
					n = "防御(" + list[actionCode.range ? 1 : 0] + ")";
					break;
				case 2:
					vec = guideBeacons[(int)Beacon.Environment];
					addvec = new Vector2(0f, list[actionCode.range ? 2 : 0] * c);
					n = "環境(" + list[actionCode.range ? 2 : 0] + ")";
					break;
				default:
					vec = guideBeacons[(int)Beacon.Plate];
					addvec = new Vector2(0f, -36 * c);
					n = "攻撃";
					break;
			}

			CDebug.Logx(CDEnum.BTL, "[" + n + "]パネル表示開始[" + c + "]->位置：" + vec.position);
			GameObject work = Instantiate(skillPanelPrefab, parent.transform);
			work.SetActive(true);
			work.name = string.Format("パネル {0}組-{1}番　pv={2}", D, U, fn);
			var view = work.GetComponent<PlateView>();
			// For type 1 the PlateView is also told which spacing index the defence and
			// environment rows used.
			if (type == 1)
			{
				view.multipleDef = actionCode.range ? 1 : 0;
				view.multipleEnv = actionCode.range ? 2 : 0;
			}
			view.Init(D*6 + U, cam, parent, vec, addvec, this.view, this);
			view.SetPlate(fn);
			view.Play(0.05f, D, U, c, m);
		}
		#endregion パネル表示

		#region 状態異常表示

		/// <summary>
		/// Maps ailment codes to ailmentPrefab indexes; a code missing here makes SetAilment throw
		/// KeyNotFoundException.
		/// </summary>
		private Dictionary<string, int> enumAilment = new Dictionary<string, int>()
		{
			// ステ依存の状態異常
			{ "H103",  0 }, // 炎上
			{ "H104",  1 }, // 凍結
			{ "H105",  2 }, // 感電
			{ "H106",  3 }, // 防御
			{ "H107",  4 }, // 魔攻
			{ "H108",  5 }, // 敏捷
			{ "H109",  6 }, // 命中回避
			{ "H110",  7 }, // 有利
			{ "H111",  8 }, // 不利
			{ "H112",  9 }, // 回復
			{ "H114", 10 }, // 腐食
			{ "H115", 11 }, // 停止
		};

		/// <summary>
		/// Rebuilds the effects from scratch: existing ones are destroyed first, then one prefab
		/// instance is made per non-empty code. Standby units draw the effect one above their
		/// sprite, while acting units pass -1 to EffectData.
		/// </summary>
		public void SetAilment(List<string> id, bool standby = false)
		{
			CDebug.Logx(CDEnum.BTL, unitdata.unique + "<standby:" + standby + ">(UnitOrder:" + sprite.sortingOrder + ").状態異常[" + D + "," + U + "]:" + string.Join("/", id.ToArray()));
			ClearAilment();
			for (int i = 0; i < id.Count; i++)
			{
				if (true != StringExtensions.IsEmpty(id[i]))
				{
					if (!ailment.Contains(ailmentPrefab[enumAilment[id[i]]]))
					{
						GameObject work = Instantiate(ailmentPrefab[enumAilment[id[i]]], transform);
						if (standby)
						{
							EffectData.SetSortingOrder(unit, work, sprite.sortingOrder + 1);
						}
						else
						{
							EffectData.SetSortingOrder(unit, work, -1);
						}

						ailment.Add(work);
					}
				}
			}
		}

		public void ClearAilment()
		{
			// The list is created on demand, since this can run before Start has made it.
			if (CoreExtensions.IsNull(ailment))
			{
				ailment = new List<GameObject>();
			}
			foreach (var n in ailment)
			{
				CDebug.Logx(CDEnum.BTL, "パーティクル消去：" + n.name);

				Destroy(n);
			}
			ailment.Clear();
		}

		#endregion 状態異常表示

		#region クリック待ち

		/// <summary>
		/// Waits with no fixed duration on the condition !view.isClickSkip, then hides the sprite.
		/// It destroys leftover particles and ailment effects and returns the sprite to
		/// defaultPosition.
		/// </summary>
		private IEnumerator WaitClick()
		{
			yield return new WaitForSecondsSkipFunc(-1,()=> { return !view.isClickSkip; });

			isClick = false;
			sprite.enabled = false;
			foreach (var n in effectList)
			{
				// Entries already destroyed by PlayParticle are skipped.
				if (CoreExtensions.IsNull(n) != true)
				{
					Destroy(n);
				}
			}
			ClearAilment();
			effectList.Clear();
			sprite.transform.position = defaultPosition;
			CDebug.Logx(CDEnum.BTL, "※MotionCtrl:クリック待機通過：" + gameObject.name);
		}
		#endregion クリック待ち

		/// <summary>
		/// Removing an object that is not in plates leaves the list unchanged.
		/// </summary>
		public void DelPlateList(GameObject obj)
		{
			plates.Remove(obj);
		}
	}
}
