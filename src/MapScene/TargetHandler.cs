/*
 * Base component grouping three child objects, with virtual hooks Action, ResetPosition and Active
 * that do nothing here and can be overridden.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace MapScene
{
	public class TargetHandler : MonoBehaviour {

		[SerializeField] public GameObject Bases;
		[SerializeField] public GameObject Waves;
		[SerializeField] public GameObject Emblems;
		
		/// <summary>
		/// Snapshots a transform's world position, local scale and local rotation so that Reset can
		/// restore them; when built from null, it keeps no transform and Reset does nothing.
		/// </summary>
		protected class PositionBackup
		{
			public Transform trans;
			public Vector3 position;
			public Vector3 scale;
			public Quaternion rotation;

			public PositionBackup()
			{
				trans = null;
			}
			public PositionBackup(GameObject o)
			{
				trans = null;
				if(o != null)
				{
					trans = o.transform;
					position = trans.position;
					scale = trans.localScale;
					rotation = trans.localRotation;
				}
			}
			
			public void Reset()
			{
				if (trans != null)
				{
					trans.position = position;
					trans.localScale = scale;
					trans.localRotation = rotation;
				}
			}
		}

		void Awake () {
		}

		/// <summary>
		/// The default yields nothing, so running it ends at once.
		/// </summary>
		public virtual IEnumerator Action(bool b, bool op)
		{
			yield break;
		}

		public virtual void ResetPosition()
		{}

		public virtual void Active(bool b)
		{}
	}
}
