/*
 * Fills a unit detail panel from the DivUnitData held by the base handler. ViewData reads the unit
 * and writes its portrait, stats, equipment, skills, tactics and affiliation icons into serialized
 * UI controls, then shows the panel; ViewClear hides it. Sprites come from ScriptableObject arrays
 * indexed by ids stored on the unit. ViewData also stores ids on the InfoEventHandler of skill,
 * tactics and policy/alignment controls, and the On...Comment methods take such an id and write
 * detail text to _scomment. OnSetFavorite and OnSetLeader change the unit and then raise
 * UnityEvents.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

using DG.Tweening;

using CoreSystem;
using Expander = CoreSystem.Expander;
using DataSet;
using FunctionSets;

public class UnitInfoHandler : InfoHandlerBase {
	/// <summary>
	/// Root of all displayed content; it is hidden in Awake and ViewClear and shown only at the end
	/// of a ViewData that found a unit.
	/// </summary>
	[SerializeField] [SetComponent("info/panel")]
	private GameObject _panel;
	[SerializeField] [SetComponent("info/panel/unitimage/image")]
	private Image _image;
	[SerializeField] [SetComponent("info/panel/unitimage/comment")]
	private Expander.ValueControl _comment;
	[SerializeField] [SetComponent("info/panel/unitskills/comment")]
	private Expander.ValueControl _scomment;
	[SerializeField] [SetComponent("info/panel/unitimage/script")]
	private Expander.ValueControl _script;
	[SerializeField] [SetComponent("info/panel/unitimage/rank")]
	private Expander.ValueControl _rank;
	[SerializeField] [SetComponent("info/panel/unitimage/Fav")]
	private Expander.ButtonExpander _fav;

	[SerializeField] [SetComponent("info/panel/unitstatus/titles")]
	private Expander.ValueControl _titles;
	[SerializeField] [SetComponent("info/panel/unitstatus/unique")]
	private Expander.ValueControl _unique;
	[SerializeField] [SetComponent("info/panel/unitstatus/level")]
	private Expander.ValueControl _level;
	[SerializeField] [SetComponent("info/panel/unitstatus/hp")]
	private Expander.ValueControl _hp;
	[SerializeField] [SetComponent("info/panel/unitstatus/job")]
	private Image _job;
	[SerializeField] [SetAsset("JobImageObjects")]
	private JobImageObject _jobs;
	/// <summary>
	/// Two divine slots; ViewData hides the second when the unit's second divine value is -1.
	/// </summary>
	[SerializeField] [SetComponent("info/panel/unitstatus/divine{0}", 2)]
	private Image[] _divine;
	[SerializeField] [SetAsset("DivineImageObjects")]
	private DivineImageObject _divines;
	[SerializeField] [SetComponent("info/panel/unitstatus/equips{0}", 3)]
	private Expander.ValueControl[] _equips;
	[SerializeField] [SetAsset("EquipImageObjects")]
	private EquipImageObject _equipsId;
	[SerializeField] [SetComponent("info/panel/unitstatus/division")]
	private Expander.ValueControl _division;
	[SerializeField] [SetComponent("info/panel/unitstatus/Land")]
	private Image _land;

	/// <summary>
	/// _dleader and _ileader share one object path: the button and its image. _ileader's tint marks
	/// whether this unit leads its division.
	/// </summary>
	[SerializeField] [SetComponent("info/panel/unitstatus/division/leader")]
	private Expander.ButtonExpander _dleader;
	[SerializeField] [SetComponent("info/panel/unitstatus/division/leader")]
	private Image _ileader;

	[SerializeField] [SetComponent("info/panel/unitstatus/mother/icon")]
	private Image _mother;
	[SerializeField] [SetAsset("LandImageObjects")]
	private LandImageObject _landImage;
	[SerializeField] [SetAsset("RegImageObjects")]
	private RegImageObject _regImage;

	[SerializeField] [SetComponent("info/panel/unitstatus/exp")]
	private Expander.ValueControl _exp;
	[SerializeField] [SetComponent("info/panel/unitstatus/valor")]
	private Expander.ValueControl _valor;
	[SerializeField] [SetComponent("info/panel/unitstatus/loyalty")]
	private Expander.ValueControl _loyalty;
	[SerializeField] [SetComponent("info/panel/unitstatus/cost")]
	private Expander.ValueControl _cost;
	[SerializeField] [SetComponent("info/panel/unitstatus/pay")]
	private Expander.ValueControl _pay;
	[SerializeField] [SetAsset("PaysImageObjects")]
	private PaysImageObject _paysImage;
	[SerializeField] [SetComponent("info/panel/unitstatus/growth")]
	private Expander.ValueControl _growth;

	[SerializeField] [SetComponent("info/panel/unitstatus/attack")]
	private Expander.ValueControl _attack;
	[SerializeField] [SetComponent("info/panel/unitstatus/winner")]
	private Expander.ValueControl _winner;
	[SerializeField] [SetComponent("info/panel/unitstatus/kill")]
	private Expander.ValueControl _kill;
	[SerializeField] [SetComponent("info/panel/unitstatus/pow")]
	private Expander.ValueControl _pow;
	[SerializeField] [SetComponent("info/panel/unitstatus/def")]
	private Expander.ValueControl _def;
	[SerializeField] [SetComponent("info/panel/unitstatus/spd")]
	private Expander.ValueControl _spd;
	[SerializeField] [SetComponent("info/panel/unitstatus/wis")]
	private Expander.ValueControl _wis;
	[SerializeField] [SetComponent("info/panel/unitstatus/tribe")]
	private Expander.ValueControl _tribe;
	[SerializeField] [SetComponent("info/panel/unitstatus/special")]
	private Expander.ValueControl _special;

	[SerializeField] [SetComponent("info/panel/unitskills/skill{0}", 8)]
	private Expander.ValueControl[] _skill;
	[SerializeField] [SetComponent("info/panel/unitskills/movement")]
	private Expander.ValueControl _movement;
	[SerializeField] [SetComponent("info/panel/unitskills/leader{0}", 2)]
	private Expander.ValueControl[] _leader;
	[SerializeField] [SetComponent("info/panel/unitskills/disleader{0}", 2)]
	private Expander.ValueControl[] _disleader;
	[SerializeField] [SetComponent("info/panel/unitskills/skillTitle{0}", 2)]
	private Expander.ValueControl[] _skillTitle;
	[SerializeField] [SetComponent("info/panel/unitskills/skillItem{0}", 5)]
	private Expander.ValueControl[] _skillItem;
	[SerializeField] [SetComponent("info/panel/unitskills/assist")]
	private Expander.ValueControl _assist;
	[SerializeField] [SetComponent("info/panel/unitskills/tactics{0}", 5)]
	private Expander.ValueControl[] _tactics;

	[SerializeField] [SetComponent("info/panel/unitstatus/nskill")]
	private Expander.ValueControl _nskill;
	[SerializeField] [SetComponent("info/panel/unitskills/reg{0}", 2)]
	private Image[] _regs;

	[SerializeField] private bool _Rreplace = false;

	/// <summary>
	/// Raised by OnSetFavorite and OnSetLeader after they change the unit; both calls are
	/// null-checked.
	/// </summary>
	[SerializeField] private UnityEvent _favoriteUpdate;
	[SerializeField] private UnityEvent _LeaderUpdate;

	void Awake() {
		_panel.SetActive(false);
	}

	void Start() {
	}

	void Update() {
	}

	public override void ViewData() {
		// With no DivUnitData, or one holding no unit, nothing is written and the panel keeps its
		// current visibility.
		var divUnitData = GetData<DivUnitData>();
		if(divUnitData != null) {
			var unit = divUnitData.unit;
			if(divUnitData.unit != null) {
				// id番号から画像を取得
				var path = "unitresource@bfs{0}:bs{0}".Params(unit.unitDatas.image1[0]);
				AssetLoad.UpdateImage(_image, path);
				var div = unit.DIVISION;
				// 敵味方チェック
				if(unit.EnemyDivision) {
					// Enemy units are mirrored horizontally by a negative X scale; others are
					// reset to the normal scale because the image is reused.
					_image.rectTransform.localScale = new Vector3(-1, 1, 1);
				}
				else {
					_image.rectTransform.localScale = new Vector3(1, 1, 1);
				}
				// Clears the skill detail text so a description from the previously shown unit
				// does not remain.
				if(_scomment != null) _scomment.text = "";
				_comment.text = unit.unitDatas.comment;
				_rank.text = unit.GetUnitRank(unit.levelData.rank);
				if(_fav != null) _fav.ButtonTarget.targetGraphic.color = unit.favorite ? Color.red : Color.gray;
				_script.text = unit.GetInfoScript();
				// Only the first two titles are read, joined with no separator.
				_titles.text = unit.titles[0].name + unit.titles[1].name;
				// With debug switch 1 set, the unique field shows index, id, enemy flag and
				// division dominion instead; dominion shows -99 when the unit has no division.
				if(GameDatas.debugSwitch[1]) {
					var unique = div != null ? div.dominion : -99;
					_unique.text = "{0}:{1}:{2}:{3}".Params(unit.index, unit.id, unit.EnemyDivision, unique);
				}
				else {
					_unique.text = unit.unique;
				}
				_level.value1 = unit.levelData.level;
				_hp.value1 = unit.hp.now;
				_hp.max1 = unit.hp.max;
				_job.sprite = _jobs.sprites[unit.unitDatas.job];
				_divine[0].sprite = _divines.sprites[unit.divine[0]];
				// A second divine value of -1 means none: the slot is hidden and its sprite is not
				// updated.
				if(unit.divine[1] != -1) {
					_divine[1].sprite = _divines.sprites[unit.divine[1]];
				}
				_divine[1].gameObject.SetActive(unit.divine[1] != -1);
				if(_land != null) {
					// The land icon is hidden for enemy units and otherwise indexed by
					// GetLandType; the null check lets a layout omit it.
					if(unit.EnemyDivision) {
						_land.gameObject.SetActive(false);
					}
					else {
						_land.gameObject.SetActive(true);
						_land.sprite = _landImage.sprites[unit.GetLandType()];
					}
				}

				// The leader icon is white when the division's leader location equals this unit's
				// location and grey otherwise. With no division, the icon is hidden and the
				// division name is blanked.
				if(div != null) {
					_ileader.gameObject.SetActive(true);
					_ileader.color = (div.leader == unit.location) ? Color.white : Color.gray;
					_division.text = div.unique;
				}
				else {
					_ileader.gameObject.SetActive(false);
					_division.text = "";
				}

				// Each of the three equip slots: an id of -1, or one past the end of the sprite
				// array, gives an empty grey slot; otherwise the slot shows the sprite, a white
				// tint and the equip name. For example, id 5 with 4 sprites shows an empty slot.
				for(int i = 0; i < 3; i++) {
					_equips[i].text = "";
					var e = unit.unitDatas.equipID[i];
					if(e != -1 && e < _equipsId.sprites.Length) {
						_equips[i].targetImage.sprite = _equipsId.sprites[e];
						_equips[i].targetImage.color  = Color.white;
						_equips[i].text = unit.equips[i].name;
					}
					else {
						_equips[i].targetImage.sprite = null;
						_equips[i].targetImage.color  = Color.gray;
						_equips[i].text = "";
					}
				}
				_exp.value1 = unit.levelData.exp;
				// Fixed maximum for the exp display, independent of the unit.
				_exp.max1 = 99999999;
				_growth.text = unit.unitDatas.growth;
				_valor.value1 = unit.valor;
				_loyalty.value1 = unit.loyalty;
				_cost.value1 = unit.cost;
				if(_pay != null) {
					_pay.value1 = unit.Payment(0);
					// The sprite index is pay offset by 4, so a pay of -4 selects the first sprite
					// and 0 selects the fifth.
					_pay.targetImage.sprite = _paysImage.sprites[unit.pay + 4];
				}

				if(_attack != null) {
					// Shows the larger of attack and strike with the matching label; a tie goes to
					// attack. For example, attack 120 and strike 300 shows 300 with the second
					// label.
					if(unit.ranking.attack >= unit.ranking.strike) {
						_attack.TextTarget2.text = "最大D";
						_attack.value1 = unit.ranking.attack;
					}
					else {
						_attack.TextTarget2.text = "最大R";
						_attack.value1 = unit.ranking.strike;
					}
				}
				if(_winner != null) {
					_winner.value1 = unit.ranking.winner;
				}
				if(_kill != null) {
					_kill.value1 = unit.ranking.kill;
				}
				_pow.value1 = unit.status.pow;
				// The secondary text of each status control is blanked.
				_pow.text2 = "";
				_def.value1 = unit.status.def;
				_def.text2 = "";
				_spd.value1 = unit.status.spd;
				_spd.text2 = "";
				_wis.value1 = unit.status.wis;
				_wis.text2 = "";
				_tribe.text = unit.tribe;
				_special.text = unit.special;
				if(_mother != null) {
					// A parent above -1 finds the saved heroine whose mother field matches it and
					// loads her face icon by iconImage. Otherwise the icon is disabled.
					if(unit.parent > -1) {
						var heroine = UserDataSet.Save.heroineData.Find((a) => a.mother == unit.parent );
						path = "chip_face_mam_L:{0}".Params(heroine.iconImage);
						_mother.sprite = AssetLoad.Resource<Sprite>(path);
						_mother.enabled = true;
					}
					else {
						_mother.enabled = false;
					}
				}

				// Fills the eight base skill slots, then the first movement skill.
				for(int i = 0; i < 8; i++) {
					SetSkillBlock(_skill, i, unit.unitDatas.skillBase[i]);
				}
				SetSkillBlock(_movement, unit.unitDatas.movement[0]);

				// When the layout has disleader slots and the unit is in a division but not its
				// leader, the two leader skills go to the disleader slots and the leader slots are
				// hidden. Leaders and units without a division use the leader slots. Layouts
				// without disleader slots always use the leader slots.
				if(_disleader[0] != null) {
					if(div != null && div.leader != unit.location) {
						for(int i = 0; i < 2; i++) {
							_leader[i].gameObject.SetActive(false);
							_disleader[i].gameObject.SetActive(true);
							SetSkillBlock(_disleader, i, unit.unitDatas.leader[i]);
						}
					}
					else {
						for(int i = 0; i < 2; i++) {
							_leader[i].gameObject.SetActive(true);
							_disleader[i].gameObject.SetActive(false);
							SetSkillBlock(_leader, i, unit.unitDatas.leader[i]);
						}
					}
				}
				else {
					for(int i = 0; i < 2; i++) {
						_leader[i].gameObject.SetActive(true);
						SetSkillBlock(_leader, i, unit.unitDatas.leader[i]);
					}
				}

				for(int i = 0; i < 2; i++) {
					SetSkillBlock(_skillTitle, i, unit.skillTitle[i]);
				}
				for(int i = 0; i < 5; i++) {
					SetSkillBlock(_skillItem, i, unit.skillItem[i]);
				}

				SetSkillBlock(_assist, unit.unitDatas.assist[0]);
				if(_nskill != null) {
					// The administration skill uses SetSkillBlock2, which sets text but no
					// InfoEventHandler id.
					SetSkillBlock2(_nskill, unit.unitDatas.administration[0]);
				}

				for(int i = 0; i < 5; i++) {
					// Inactive tactics slots are skipped and keep their old content. An active
					// slot is cleared first, then filled only when the id is non-empty, is found
					// in LDTacticsDataSet and the unit's level is at least the tactic's level. Its
					// icon comes from the job sprites by the tactic's icon index.
					if(_tactics[i].gameObject.activeSelf) {
						var id = unit.unitDatas.tactics[i].id;
						_tactics[i].text = "";
						_tactics[i].targetImage.enabled = false;
						_tactics[i].GetComponent<InfoEventHandler>().SetID("");
						var tcs = LDTacticsDataSet.Instance.Find((a) => a.id == id);
						if(!string.IsNullOrEmpty(id) && tcs != null && unit.LEVEL >= tcs.level) {
							_tactics[i].text = "Lv{0} {1}".Params(tcs.USELEVEL, tcs.name);
							_tactics[i].targetImage.sprite = _jobs.sprites[tcs.icon];
							_tactics[i].targetImage.enabled = true;
							_tactics[i].GetComponent<InfoEventHandler>().SetID(id);
						}
					}
				}

				// Policy and alignment index the sprite arrays and are stored as decimal strings,
				// the form OnReg0Comment and OnReg1Comment parse with int.Parse.
				if(_regs[0] != null) {
					_regs[0].sprite = _regImage.policy[unit.unitDatas.policy];
					_regs[0].GetComponent<InfoEventHandler>().SetID(unit.unitDatas.policy.ToString());
				}
				if(_regs[1] != null) {
					_regs[1].sprite = _regImage.alignment[unit.unitDatas.alignment];
					_regs[1].GetComponent<InfoEventHandler>().SetID(unit.unitDatas.alignment.ToString());
				}

				_panel.SetActive(true);
			}
		}
	}

	public override void ViewClear() {
		_panel.SetActive(false);
	}

	/// <summary>
	/// Shows the raw id when the passive is not found. Otherwise it shows the name, plus the power
	/// when that is below 1000. For example, power 3 gives "name 3", while power 1000 gives the
	/// name only.
	/// </summary>
	public void SetSkillBlock2(Expander.ValueControl v, SkillData sk) {
		v.text = sk.id;
		var s = UserDataSet.passiveDataSet.Find((a) => a.id == sk.id );
		if(s != null) {
			if(sk.power < 1000) {
				v.text = "{0} {1}".Params(s.name, sk.power);
			}
			else {
				v.text = "{0}".Params(s.name);
			}
		}
	}

	/// <summary>
	/// Same text rule as SetSkillBlock2, but it also sets the control's InfoEventHandler id: empty
	/// when the passive is unknown, the skill id when found.
	/// </summary>
	public void SetSkillBlock(Expander.ValueControl v, SkillData sk) {
		v.text = sk.id;
		v.GetComponent<InfoEventHandler>().SetID("");
		var s = UserDataSet.passiveDataSet.Find((a) => a.id == sk.id );
		if(s != null) {
			if(sk.power < 1000) {
				v.text = "{0} {1}".Params(s.name, sk.power);
			}
			else {
				v.text = "{0}".Params(s.name);
			}
			v.GetComponent<InfoEventHandler>().SetID(sk.id);
		}
	}

	/// <summary>
	/// Array overload used for the slot groups; ix must be within the array.
	/// </summary>
	public void SetSkillBlock(Expander.ValueControl[] v, int ix, SkillData sk) {
		SetSkillBlock(v[ix], sk);
	}

	//-------------------------------------------------------------------------
	// OnView
	//-------------------------------------------------------------------------
	public void OnUnitView(Expander.ButtonEventData e) {
	}

	/// <summary>
	/// Builds an id-to-passive map over every passive entry; Dictionary.Add throws if two entries
	/// share an id.
	/// </summary>
	public Dictionary<string, PassiveDataSet> GetSkillCache() {
		var cache = new Dictionary<string, PassiveDataSet>();
		for(int i = 0; i < UserDataSet.passiveDataSet.Count; i++) {
			cache.Add(UserDataSet.passiveDataSet[i].id, UserDataSet.passiveDataSet[i]);
		}
		return cache;
	}

	// スキル詳細
	public void OnSkillComment(string id) {
		// An unknown id blanks the detail text.
		var c = "";
		var s = UserDataSet.passiveDataSet.Find((a) => a.id == id );
		if(s != null) {
			c = s.comment;
		}
		_scomment.text = c;
	}

	public void OnTacticsComment(string id) {
		var c = "";
		var tct = UserDataSet.tacticsDataSet.Find((a) => a.id == id );
		if(tct != null) {
			// Splits the comment on ';', drops the last two segments, swaps full-width parentheses
			// for ASCII ones and puts each kept segment on its own line. For example, "a;b;c;d"
			// shows a and b. With fewer than three segments nothing is shown.
			var ss = tct.comment.Split(new char[]{ ';' });
			for(var i = 0; i < ss.Length - 2; i++) {
				ss[i] = ss[i].Replace("（", "(");
				ss[i] = ss[i].Replace("）", ")");
				c += ss[i] + "\n";
			}
		}
		_scomment.text = c;
	}

	// 登録と解除
	public void OnSetFavorite(Expander.ButtonEventData e) {
		// Toggles the favorite flag on the unit itself and refreshes the button tint, red for
		// favorite and grey otherwise.
		if(_data != null) {
			var unit = GetData<DivUnitData>().unit;
			if(unit != null) {
				PlaySound(soundResources.Tick);
				unit.favorite = !unit.favorite;
				_fav.ButtonTarget.targetGraphic.color = unit.favorite ? Color.red : Color.gray;
				if(_favoriteUpdate != null) {
					_favoriteUpdate.Invoke();
				}
				Debug.Log("OnSetFavorite = " + unit.favorite);
			}
		}
	}

	// リーダー切り替え
	public void OnSetLeader(Expander.ButtonEventData e) {
		if(_data != null) {
			var unit = GetData<DivUnitData>().unit;
			if(unit != null) {
				var dview = unit.DIVISION;
				// A leader change happens only when the unit has a division whose IsPosition is
				// false. The division's leader becomes this unit's location, SetLeaderIntegrity
				// runs on the division, and then the icon tint is refreshed.
				if(dview != null && !dview.IsPosition) {
					PlaySound(soundResources.Tick);
					dview.leader = unit.location;
					FunctionSet.Instance.division.SetLeaderIntegrity(dview);
					_ileader.color = (dview.leader == unit.location) ? Color.white : Color.gray;
					if(_LeaderUpdate != null) {
						_LeaderUpdate.Invoke();
					}
				}
				Debug.Log("OnSetLeader = " + (dview.leader));
			}
		}
	}

	//-------------------------------------------------------------------------
	// OnRegister
	//-------------------------------------------------------------------------
	public void OnReg0Comment(string id) {
		// id must be the decimal policy value; int.Parse throws on non-numeric text, and the index
		// must be within policyComm.
		var index = int.Parse(id);
		_scomment.text = ExtraConstants.policyComm[index];
	}

	public void OnReg1Comment(string id) {
		// Same parsing and range rule as OnReg0Comment, applied to alignmentComm.
		var index = int.Parse(id);
		_scomment.text = ExtraConstants.alignmentComm[index];
	}
}
