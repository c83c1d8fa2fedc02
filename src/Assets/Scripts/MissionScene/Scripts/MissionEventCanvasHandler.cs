using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using CoreSystem;
using CoreSystem.Expander;
using CoreSystem.Resource;
using DG.Tweening;

namespace MissionScene
{
	/// <summary>
	/// ミッションイベントUI内制御。
	/// </summary>
	public class MissionEventCanvasHandler : ComponentsBase {

		/// <summary>
		/// Resolved from the QuestTitle child path; the path must match the hierarchy.
		/// </summary>
		[SerializeField, SetComponent("QuestTitle")]
		ValueControl _questTitle = null;


		// Use this for initialization
		void Awake()
		{

		}

		// Use this for initialization
		void Start()
		{

		}

		// Update is called once per frame
		void Update()
		{

		}
	}
}
