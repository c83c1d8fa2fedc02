/*
 * Data classes for scenario cuts. Each cut holds a dialogue window, choices with jump labels and
 * enabled flags, and background images with color and position. AdvCutsData groups all cuts of one
 * file.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CoreSystem.AdvSystem
{
	/// <summary>
	/// シナリオの１カット（台詞の窓・選択肢・背景画像）
	/// </summary>
	public class ViewControlData
	{
		/// <summary>カットの名前（直前の label 行）</summary>
		public string labelname = "";

		/// <summary>台詞の窓</summary>
		public ViewWindowData window = new ViewWindowData();

		/// <summary>選択肢</summary>
		public List<ViewSelectData> select = new List<ViewSelectData>();

		/// <summary>選択肢を出すカットか</summary>
		public bool select_enable = false;

		/// <summary>選択肢の背景画像</summary>
		public List<ViewImageData> bgimage = new List<ViewImageData>();
	}

	/// <summary>
	/// 台詞の窓（話者・文・顔画像を出すか）
	/// </summary>
	public class ViewWindowData
	{
		public string name = "";
		public string text = "";
		public bool faceimage_enable = true;
	}

	/// <summary>
	/// 選択肢１つ（文・選んだ時に進むラベル・出すか）
	/// </summary>
	public class ViewSelectData
	{
		public string text = "";
		public string label = "";
		/// <summary>
		/// New choices start enabled, and AdvPlayer hides any choice whose flag is false.
		/// </summary>
		public bool enable = true;
	}

	/// <summary>
	/// カットの画像（色と位置）
	/// </summary>
	public class ViewImageData
	{
		/// <summary>
		/// Defaults to white, so an image given no color is drawn untinted.
		/// </summary>
		public Color color = Color.white;
		public ViewTransformData transform = new ViewTransformData();
	}

	/// <summary>
	/// 画像の位置
	/// </summary>
	public class ViewTransformData
	{
		public Vector3 position;
	}

	/// <summary>
	/// 再生中のシナリオ（ファイル名と全カット）
	/// </summary>
	public class AdvCutsData
	{
		public string fileName = "";
		public List<ViewControlData> cuts = new List<ViewControlData>();
	}
}
