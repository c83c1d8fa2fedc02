/*
 * Calls UpdateCheck every frame and treats a stacked item and incoming data as equal only when
 * both are non-null and share the same id.
 */
using CoreSystem;
using DataSet;
using UnityEngine;

namespace EquipScene
{
	public class EquipInfoReceiver : InfoReceiverBase
	{
		void Awake()
		{
		}
		void Start()
		{
		}
		void Update()
		{
            UpdateCheck();
        }

		public override bool CheckEqualsStack(object stack, object data)
		{
			ItemData i0 = (ItemData)stack;
			ItemData i1 = (ItemData)data;
			bool b = false;
			if (i0 != null)
				if (i1 != null)
					b = i0.id == i1.id;
			return b;
		}
	}
}
