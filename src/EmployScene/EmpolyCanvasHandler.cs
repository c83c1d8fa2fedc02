/*
 * Renders the employment screen from the shared employ state in
 * FunctionSet.Instance.employ.employData. It shows the chosen unit's icon and stat panel, the two
 * medal and title slots, the medal, LP and resource costs, the mother portrait, the delete button
 * state and the error text. DrawUpdate reads all of this again on each call and writes only to UI
 * components, so it keeps no state of its own and can be called after any change to the employ
 * data. A cost is drawn red when it is larger than what the save data holds. SetUnique writes a
 * name into the shared state, and GetUnique reads the input field back, which DrawUpdate fills
 * from that state.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using MLRS;
using MLRS.Messege;
using DG.Tweening;
using BribevanUtility;
using VideoSet;
using DataSet;
using System;
using OptionSet;
using System.Linq;
using static UserDataSet;
using CoreSystem;
using CoreSystem.Expander;
using CoreSaveData;

namespace EmployScene
{
	/// <summary>
	/// Each field names its hierarchy path in a SetComponent attribute. Paths with {0} and a count
	/// describe a numbered series that fills an array, such as two medal slots or fourteen cost
	/// medal rows.
	/// </summary>
	public class EmpolyCanvasHandler : CoreMonoBehaviour
	{
		/// <summary>
		/// 母親画像を表示するImageコンポーネント
		/// </summary>
		[SerializeField] [SetComponent("buttonplate/mother/icon")]
		Image _mother;
		/// <summary>
		/// 選択中の母親画像を表示するImageコンポーネント
		/// </summary>
		[SerializeField] [SetComponent("unit/panel/Image")]
		Image _nowmother;
		/// <summary>
		/// ユニット画像を表示するImageコンポーネント
		/// </summary>
		[SerializeField] [SetComponent("buttonplate/unit/icon")]
		Image _unit;
		/// <summary>
		/// メダル画像を表示するImageコンポーネント配列
		/// </summary>
		[SerializeField] [SetComponent("buttonplate/medal{0}/icon", 2)]
		Image[] _medal;

		/// <summary>
		/// _medalbutton表示物のValueBoard配列
		/// </summary>
		[SerializeField] [SetComponent("buttonplate/cost/medal{0}", 14)]
		ValueControl[] _costmedal;

		/// <summary>
		/// _medalbutton表示物の選択中増加分値ValueBoard
		/// </summary>
		[SerializeField] [SetComponent("buttonplate/cost/addmedal")]
		ValueControl _addmedal;

		/// <summary>
		/// _medalbutton表示物のValueBoard配列
		/// </summary>
		[SerializeField] [SetComponent("buttonplate/cost/addpay{0}", 2)]
		ValueControl[] _addpay;

		/// <summary>
		/// _addpayの色配列
		/// </summary>
		[SerializeField] Color[] _addpayColor;

		/// <summary>
		/// _addpayのアイコン配列
		/// </summary>
		[SerializeField] [SetAsset("PaysImageObjects")]
		PaysImageObject _paysImage;


		/// <summary>
		/// 母親パネルの表示対象
		/// </summary>
		[SerializeField] [SetComponent("mother/panel")]
		GameObject _mother_panel;

		/// <summary>
		/// _mother_panel表示物の母親画像プレビュー
		/// </summary>
		[SerializeField] [SetComponent("mother/panel/Image")]
		Image _mother_image;

		/// <summary>
		/// _mother_panel表示物のValueBoard
		/// </summary>
		[SerializeField] [SetComponent("mother/panel/name")]
		ValueControl _mother_name;

		/// <summary>
		/// _mother_panel表示物のValueBoard
		/// </summary>
		[SerializeField] [SetComponent("mother/panel/count")]
		ValueControl _mother_count;
		/// <summary>
		/// _mother_panel表示物のValueBoard
		/// </summary>
		[SerializeField] [SetComponent("mother/panel/lp")]
		ValueControl _mother_lp;
		/// <summary>
		/// _mother_panel表示物のValueBoard
		/// </summary>
		[SerializeField] [SetComponent("mother/panel/love")]
		ValueControl _mother_love;

		/// <summary>
		/// 称号リスト表示の配列
		/// </summary>
		[SerializeField] [SetComponent("titles/titlelists{0}", 2)]
		TitlelistsBlockHandler[] _title_lists;


		/// <summary>
		/// unitパネル表示物の表示対象
		/// </summary>
		[SerializeField] [SetComponent("unit/panel")]
		GameObject _unit_panel;

		/// <summary>
		/// unitパネル表示物の表示ユニット画像
		/// </summary>
		[SerializeField] [SetComponent("unit/panel/unitstatus/chip_unit")]
		Image _unit_image;

		/// <summary>
		/// unitパネル表示物のユニットランクValueBoard
		/// </summary>
		[SerializeField] [SetComponent("unit/panel/unitstatus/origin")]
		ValueControl _unit_origin;

		/// <summary>
		/// unitパネル表示物の弱点エレメント配列
		/// </summary>
		[SerializeField] [SetComponent("unit/panel/unitstatus/divine{0}", 2)]
		Image[] _unit_divine;

		/// <summary>
		/// unitパネル表示物の職画像
		/// </summary>
		[SerializeField] [SetComponent("unit/panel/unitstatus/job")]
		Image _unit_job;

		/// <summary>
		/// unitパネル表示物の職のElemnt画像
		/// </summary>
		[SerializeField] [SetAsset("DivineImageObjects")]
		DivineImageObject _unit_divine_sprite;

		/// <summary>
		/// unitパネル表示物の称号ValueBoard
		/// </summary>
		[SerializeField][SetComponent("unit/panel/unitstatus/titles")]
		ValueControl _unit_titles;

		/// <summary>
		/// unitパネル表示物の固有名入力フィールド
		/// </summary>
		[SerializeField] [SetComponent("unit/panel/unitstatus/InputField")]
		InputField _unit_unique;

		/// <summary>
		/// unitパネル表示物の戦闘評価の画像表示
		/// </summary>
		[SerializeField] [SetComponent("unit/panel/unitstatus/state/icon")]
		Image _unit_state;

		/// <summary>
		/// unitパネル表示物の戦闘評価の画像配列
		/// </summary>
		[SerializeField] [SetAsset("EvaluationImageObjects")]
		EvaluationImageObject _unit_state_sprite;

		/// <summary>
		/// unitパネル表示物の戦闘評価の評価表示
		/// </summary>
		[SerializeField] [SetComponent("unit/panel/unitstatus/rank/Text{0}", 2)]
		ValueControl[] _unit_rank;

		/// <summary>
		/// unitパネル表示物のPowのValueBoard
		/// </summary>
		[SerializeField] [SetComponent("unit/panel/unitstatus/pow")]
		ValueControl _unit_pow;

		/// <summary>
		/// unitパネル表示物のPow予想値のValueBoard
		/// </summary>
		[SerializeField] [SetComponent("unit/panel/unitstatus/pow/next")]
		ValueControl _unit_pow_next;

		/// <summary>
		/// unitパネル表示物のDefのValueBoard
		/// </summary>
		[SerializeField] [SetComponent("unit/panel/unitstatus/def")]
		ValueControl _unit_def;

		/// <summary>
		/// unitパネル表示物のDef予想値のValueBoard
		/// </summary>
		[SerializeField] [SetComponent("unit/panel/unitstatus/def/next")]
		ValueControl _unit_def_next;

		/// <summary>
		/// unitパネル表示物のSpdのValueBoard
		/// </summary>
		[SerializeField] [SetComponent("unit/panel/unitstatus/spd")]
		ValueControl _unit_spd;

		/// <summary>
		/// unitパネル表示物のSpd予想値のValueBoard
		/// </summary>
		[SerializeField] [SetComponent("unit/panel/unitstatus/spd/next")]
		ValueControl _unit_spd_next;

		/// <summary>
		/// unitパネル表示物のWisのValueBoard
		/// </summary>
		[SerializeField] [SetComponent("unit/panel/unitstatus/wis")]
		ValueControl _unit_wis;

		/// <summary>
		/// unitパネル表示物のWis予想値のValueBoard
		/// </summary>
		[SerializeField] [SetComponent("unit/panel/unitstatus/wis/next")]
		ValueControl _unit_wis_next;

		/// <summary>
		/// unitパネル表示物の特技ValueBoard
		/// </summary>
		[SerializeField] [SetComponent("unit/panel/unitstatus/special")]
		ValueControl _unit_special;

		/// <summary>
		/// unitパネル表示物のコストのValueBoard
		/// </summary>
		[SerializeField] [SetComponent("unit/panel/unitstatus/cost")]
		ValueControl _unit_cost;

		/// <summary>
		/// unitパネル表示物のカリア支払比率
		/// </summary>
		[SerializeField] [SetComponent("unit/panel/unitstatus/pay")]
		ValueControl _unit_pay;

		/// <summary>
		/// _addlpのValueBoard
		/// </summary>
		[SerializeField] [SetComponent("buttonplate/cost/addlp")]
		ValueControl _unit_lp;

		/// <summary>
		/// _pay表示物の通貨画像
		/// </summary>
		[SerializeField] [SetAssets("resource_パンdwon", "resource_魔力dwon", "resource_2dwon", "resource_金dwon")]
		Sprite[] _unit_pay_sprite;





		/// <summary>
		/// ユニット登用ボタン
		/// </summary>
		[SerializeField] [SetComponent("unit/panel/Done")]
		ButtonExpander _donebutton;

		/// <summary>
		/// ユニット破棄ボタン
		/// </summary>
		[SerializeField] [SetComponent("unit/panel/Delete")]
		ButtonExpander _delbutton;

		/// <summary>
		/// エラー表示のValueControl
		/// </summary>
		[SerializeField] [SetComponent("Error")]
		ValueControl _error;

		// Start is called before the first frame update
		void Start()
		{
		}

		// Update is called once per frame
		void Update()
		{
		}

		/// <summary>
		/// 画面の更新
		/// </summary>
		public void DrawUpdate()
		{
			// Every section below reads this one object, so the screen shows one consistent
			// snapshot of the employ state.
			FunctionSets.EmployData em = FunctionSet.Instance.employ.employData;

			// s is a scratch string, reused for asset keys and for the joined title text.
			string s;
			// ユニットの表示
			if (em.selectUnit != null)
			{
				DataSet.UnitData data = em.selectUnit;
				// The key puts the unit's first image1 entry into both placeholders. The small
				// button icon uses the "ic" prefix, and the panel image below uses "bs" with the
				// same value.
				s = "unitresource@bfs{0}:ic{0}".Params(data.image1[0]);
				_unit.sprite = AssetLoad.Load<Sprite>(s);
				// Only the Image component is toggled, so the button object stays in place when no
				// unit is chosen.
				_unit.enabled = true;
			}
			else
			{
				_unit.enabled = false;
			}
			// ユニットパネルのの表示
			if (em.selectUnit != null)
			{
				DataSet.UnitData data = em.selectUnit;
				//ユニット
				s = "unitresource@bfs{0}:bs{0}".Params(data.image1[0]);
				_unit_image.sprite = AssetLoad.Load<Sprite>(s);
				// The rank passed in is em.status.rank, the rank for the pending employment, not
				// one stored on the unit data itself.
				_unit_origin.text = data.GetUnitRank(em.status.rank);

				//ディバインアイコン
				_unit_divine[0].sprite = _unit_divine_sprite.sprites[em.status.divine[0]];
				// A second divine entry of -1 means the unit has only one element. The sprite
				// lookup is skipped for it, because -1 is not a valid array index, and the second
				// icon's object is then hidden.
				if (em.status.divine[1] != -1)
				{
					_unit_divine[1].sprite = _unit_divine_sprite.sprites[em.status.divine[1]];
				}
				// The second icon is hidden whenever the second entry is -1, so no stale sprite
				// from an earlier unit stays visible.
				_unit_divine[1].gameObject.SetActive(em.status.divine[1] != -1);

				//称号
				s = "";
				// The two title names are joined with no separator, and an empty slot adds
				// nothing. One title gives just its name, and no titles give an empty string.
				for (int j = 0; j < 2; ++j) s += (em.titles[j] != null) ? em.titles[j].name : "";
				_unit_titles.text = s;

				// 固有名
				_unit_unique.text = em.unique;
				// 戦闘評価
				_unit_rank[0].text = data.GetUnitRankString(-1);
				// Board 0 gets the rank string for -1 and board 1 gets it for the pending rank, so
				// the two boards show a before and after pair.
				_unit_rank[1].text = data.GetUnitRankString(em.status.rank);
				// ステータス
				_unit_pow.value1 = data.status.pow;
				// Each stat is shown as a pair. data.status is the unit's own value, and
				// em.status, on the "next" board, is the value the employment would give.
				_unit_pow_next.value1 = em.status.pow;
				_unit_def.value1 = data.status.def;
				_unit_def_next.value1 = em.status.def;
				_unit_spd.value1 = data.status.spd;
				_unit_spd_next.value1 = em.status.spd;
				_unit_wis.value1 = data.status.wis;
				_unit_wis_next.value1 = em.status.wis;
				_unit_special.text = em.status.special;
				// コスト
				_unit_pay.value1 = em.status.cost;
				// data.pay indexes the four-sprite _unit_pay_sprite array, so it must lie from 0
				// to 3.
				_unit_pay.targetImage.sprite = _unit_pay_sprite[data.pay];
				
				// The panel is activated only after all of its children are filled.
				_unit_panel.SetActive(true);
			}
			else
			{
				_unit_panel.SetActive(false);
			}
			// 称号メダルの表示
			for (int j = 0; j < 2; ++j)
			{
				if (em.medal[j] != null)
				{
					// The resource group is the part of the medal id before its first '-'. An id
					// "X-01" gives the key "itemresource@X:X-01".
					s = "itemresource@{0}:{1}".Params(em.medal[j].id.Split('-')[0], em.medal[j].id);
					_medal[j].sprite = AssetLoad.Load<Sprite>(s);
					_medal[j].enabled = true;
				}
				else
				{
					_medal[j].enabled = false;
				}
			}
			// 称号の表示
			for (int j = 0; j < 2; ++j)
			{
				if (em.titles[j] != null)
				{
					// A filled slot draws its title into the matching list. An empty slot is
					// cleared with ResetDraw, so an old title never lingers.
					_title_lists[j].SetData(em.titles[j], false);
				}
				else
				{
					_title_lists[j].ResetDraw();
				}
			}
			// 代償称号数
			int saveCount = Save.itemData.Find(a => a.id == "E17-01").max;
			_addmedal.value1 = em.cost.addmedal;
			_addmedal.value2 = saveCount;
			// The board turns red when more substitute medals are needed than are held. For
			// example, addmedal 3 against saveCount 2 is red.
			_addmedal.color = em.cost.addmedal > saveCount ? Color.red : Color.white;
			//必要称号数
			for (int j = 0; j < 14; ++j)
			{
				// Only the first medals.Count of the fourteen rows are used, and the rest are
				// hidden. Cost entries beyond fourteen have no row.
				if (j < em.cost.medals.Count)
				{
					s = "itemresource@{0}:{1}".Params(em.cost.medals[j].id.Split('-')[0], em.cost.medals[j].id);
					_costmedal[j].targetImage.sprite = AssetLoad.Load<Sprite>(s);
					_costmedal[j].value1 = em.cost.medals[j].pay;
					_costmedal[j].value2 = em.cost.medals[j].count;
					Color c = Color.white;
					// A row whose required pay exceeds the count held is covered by substitute
					// medals. It turns green when the substitute stock is enough and red when it
					// is not, and fully held rows stay white. For example, pay 5 and count 3, with
					// addmedal 2 and saveCount 4, gives green.
					if (em.cost.medals[j].pay > em.cost.medals[j].count)
					{
						c = em.cost.addmedal > saveCount ? Color.red : Color.green;
					}
					_costmedal[j].TextTarget.color = c;
					_costmedal[j].SetActive(true);
				}
				else
				{
					_costmedal[j].SetActive(false);
				}
			}
			// 母体LP
			int countNow = em.IsheroineData ? em.heroineData.spawns.pointNow : 0;
			// With no heroine chosen, countNow is 0, so any positive LP cost shows red.
			_unit_lp.value1 = em.cost.addlp;
			_unit_lp.value2 = countNow;
			_unit_lp.color = em.cost.addlp > countNow ? Color.red : Color.white;
			//必要リソース
			int[] pays = em.cost.GetTotalView();
			// GetTotalView returns flat pairs: pays[i] is a resource kind, where a negative value
			// marks an unused slot, and pays[i+1] is the amount. j walks the two boards while i
			// steps 0 and then 2, so the array needs at least four entries.
			for (int j = 0, i = 0; j < 2; ++j, i += 2)
			{
				if (pays[i] >= 0)
				{
					_addpay[j].value1 = pays[i + 1];
					// The amount is compared with the current stock of that resource kind in the
					// force save data.
					_addpay[j].color = pays[i + 1] > Save.forceData.resource[pays[i]].now ? Color.red : Color.white;
					// The resource kind is shifted by 4 to pick its icon in _paysImage.
					_addpay[j].targetImage.sprite = _paysImage.sprites[pays[i] + 4];
					_addpay[j].SetActive(true);
				}
				else
				{
					_addpay[j].SetActive(false);
				}
			}
			// 母親画像
			if (em.selectUnit is UnitData)
			{
				// A parent of -1 or less means the unit has no mother portrait. Otherwise the
				// heroine whose mother value equals the parent is found, and her listImage picks
				// the face chip. The delete button that follows is enabled only when the unit's
				// release value is 1.
				if (em.selectUnit.parent > -1)
				{
					var heroine = Save.heroineData.Find(a => a.mother == em.selectUnit.parent);
					s = "chip_face_mam_124:{0}".Params(heroine.listImage);
					_nowmother.sprite = AssetLoad.Resource<Sprite>(s);
					_nowmother.enabled = true;
				}
				else
				{
					_nowmother.enabled = false;
				}
				// 破棄ボタン
				_delbutton.SetInteractableText(em.selectUnit.release == 1);
			}
			else
			{
				
				// 破棄ボタン
				_delbutton.SetInteractableText(false);
			}
			// エラー
			_error.text = FunctionSet.Instance.employ.ErrorCheck();
		}
		#region 内部参照

		/// <summary>
		/// ユニークを更新
		/// </summary>
		public void SetUnique(string s)
		{
			// The name goes straight into the shared employ data, so the next DrawUpdate shows it
			// back in the input field.
			FunctionSet.Instance.employ.employData.unique = s;
		}

		/// <summary>
		/// ユニークを取得
		/// </summary>
		public string GetUnique()
		{
			// This reads the input field itself, not the stored value, so a name typed but not yet
			// stored is still picked up by CreateUnit.
			return _unit_unique.text;
		}
		#endregion
	}
}
