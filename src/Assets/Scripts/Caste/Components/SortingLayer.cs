/*
 * Pushes a sorting layer name and order to every Renderer on the object. Awake and OnValidate
 * re-apply the serialized values, and ExecuteInEditMode makes this happen in the editor too. The
 * setters store each value and apply it at once.
 */
using UnityEngine;

namespace Cyvotor
{
	[ExecuteInEditMode]
	[RequireComponent(typeof(Renderer))]
	public class SortingLayer : MonoBehaviour
	{
		[SerializeField, SortingLayerAttribute]
		string layerName = "Default";

		[SerializeField]
		int orderInLayer;

		Renderer _renderer;

		void Awake()
		{
			this.LayerName = layerName;
			this.OrderInLayer = orderInLayer;
		}

		void OnValidate()
		{
			this.LayerName = layerName;
			this.OrderInLayer = orderInLayer;
		}

		public string LayerName
		{
			get { return layerName; }
			set
			{
				layerName = value;
				foreach (var render in GetComponents<Renderer>()) {
					render.sortingLayerName = layerName;
				}
			}
		}

		public int OrderInLayer
		{
			get { return orderInLayer; }
			set
			{
				orderInLayer = value;
				foreach (var render in GetComponents<Renderer>()) {
					render.sortingOrder = orderInLayer;
				}
			}
		}
	}

	/// <summary>
	/// Marker attribute on layerName; it carries no data of its own.
	/// </summary>
	class SortingLayerAttribute : PropertyAttribute
	{

	}
}
