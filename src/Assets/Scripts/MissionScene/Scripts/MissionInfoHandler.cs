/*
 * Fills the mission detail panel from a MissionDataSet: images, name, comments, rewards,
 * conditions, up to five special rewards and a time-limit label. Passing null, or Awake, resets
 * every field through Clear. Special rewards depend on the save's current difficulty.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using CoreSystem;
using CoreSystem.Expander;
using System;
using CoreSystem.Resource;
using DG.Tweening;
using DataSet;
using CoreSystem.UI;

namespace MissionScene
{
	public class MissionInfoHandler : CoreMonoBehaviour
	{

		[SerializeField, SetComponent("platetop/imageback/image")]
		Image _image = null;
		[SerializeField, SetComponent("platetop/nameback/name"), HideInInspector]
		ValueControl _name = null;
		[SerializeField, SetComponent("platetop/back/comments")]
		ValueControl _comments = null;
		[SerializeField, SetComponent("platetop/commentsback")]
		Image _commentsback = null;
		[SerializeField, SetComponent("platetop/face")]
		Image _face = null;
		[SerializeField, SetComponent("plate/reward{0}", 4)]
		ValueControl[] _reward = null;
		[SerializeField, SetComponent("plate/special{0}", 5)]
		ValueControl[] _special = null;
		[SerializeField, SetComponent("plate/challenge")]
		ValueControl _challenge = null;
		[SerializeField, SetComponent("plate/winConditions")]
		ValueControl _winConditions = null;
		[SerializeField, SetComponent("plate/loseConditions")]
		ValueControl _loseConditions = null;
		[SerializeField, SetComponent("plate/spConditions")]
		ValueControl _spConditions = null;
		[SerializeField, SetComponent("platetop/nameback/cate")]
		Image _cate = null;
		[SerializeField]
		MissionListCatesImageObject _cates = null;
		[SerializeField, SetComponent("plate/limit")]
		ValueControl _limit = null;

		void Awake()
		{
			// Starts blank, so no stale serialized contents show before the first SetData.
			Clear();
		}

		void Start()
		{

		}

		void Update()
		{

		}

		public void SetData(MissionDataSet m)
		{


			if(m != null) {
				if (!m.image.IsEmpty()) {
					_image.sprite = AssetLoad.Load<Sprite>("missionimage@{0}".Params(m.image));
					_image.enabled = true;
				} else {
					_image.enabled = false;
				}
				if(!m.missionFace.IsEmpty()) {
					// The face comes from Resource with a "sheet:name" path, not from the mission
					// bundle; the comment backing is shown only with a face.
					var se = AssetLoad.Resource<Sprite>("td16_chip_face_square_L:{0}".Params(m.missionFace));
					_face.sprite = se;
					_face.enabled = true;
					_commentsback.enabled = true;
				} else {
					_face.enabled = false;
					_commentsback.enabled = false;
				}
				// category indexes the sprite array of the assigned _cates object.
				_cate.sprite = _cates.sprites[m.category];
				_cate.enabled = true;
				_name.text = m.name;
				_comments.text = m.comments;
				_reward[0].value1 = m.reward.resource[0];
				_reward[1].value1 = m.reward.resource[1];
				_reward[2].value1 = m.reward.resource[2];
				_reward[3].value1 = m.reward.resource[3];
				_challenge.text = m.challenge;
				_winConditions.text = m.winConditions;
				_loseConditions.text = m.loseConditions;
				_spConditions.text = m.spConditions;

				//特別報酬の展開
				for(var num = 0; num < 5; ++num) {
					// Every slot is hidden first, so slots unused by this mission do not keep the
					// last mission's rewards.
					_special[num].gameObject.SetActive(false);
				}
				// The special reward string is chosen by the save's difficulty index.
				var str = m.reward.special[UserDataSet.Save.gameData.difficulty];

				if (!str.IsEmpty()) {
					int num = 0;
					var array = str.Split(';');
					// Entries come in id;count pairs and num counts slots: "a-1;3;b-2;5" fills
					// slot 0 with a-1 ×3 and slot 1 with b-2 ×5, then stops at slot 5.
					for(int i = 0; num < 5; i += 2) {
						// An empty id still advances num, so the rewards keep their slot
						// positions.
						if(i < array.Length && !array[i].IsEmpty()) {
							// The part of the id before the first '-' and the whole id fill the
							// two placeholders.
							string resPath = "itemresource@{0}:{1}".Params(array[i].Split('-')[0], array[i]);

							_special[num].targetImage.sprite = AssetLoad.Load<Sprite>(resPath);
							_special[num].value1 = int.Parse(array[i + 1]);
							_special[num].gameObject.SetActive(true);
						}
						++num;
					}
				}

				_limit.text = GetLimitStr(m.limit, m.advanceLimit);
			} else {
				Clear();
			}
		}

		/// <summary>
		/// Hides the images and special slots and zeroes or blanks every text and reward value.
		/// </summary>
		void Clear()
		{
			_image.enabled = false;
			_face.enabled = false;
			_commentsback.enabled = false;
			_cate.enabled = false;
			_name.text = "";
			_comments.text = "";
			_reward[0].value1 = 0;
			_reward[1].value1 = 0;
			_reward[2].value1 = 0;
			_reward[3].value1 = 0;
			_limit.text = "";
			_challenge.text = "";
			_winConditions.text = "";
			_loseConditions.text = "";
			_spConditions.text = "";

			for(int i = 0; i < 5; ++i) {
				_special[i].gameObject.SetActive(false);
			}
		}

		/// <summary>
		/// -1 returns the advance-limit text as given, 0 returns the no-limit label, and any other
		/// value such as 3 gives "3章終了".
		/// </summary>
		public string GetLimitStr(int ix, string ad)
		{
			switch(ix) {
				case -1:
					return ad;
				case 0:
					return "期限無し";
				default:
					return "{0}章終了".Params(ix);
			}
		}
	}
}
