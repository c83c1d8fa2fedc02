namespace CoreSystem.Expander
{
	/// <summary>
	/// ButtonExpander.SetInteractable の引数付きの形（呼び出し側は SetInteractable(b, true, true) / (b, new bool[]{true, true})）：
	/// opt[0] ラベルの色も変える、opt[1] アイコンの色も変える
	/// </summary>
	public static class ButtonExpanderInteractable
	{
		public static void SetInteractable(this ButtonExpander be, bool b, params bool[] opt)
		{
			if (opt.Length > 1 && opt[1])
			{
				be.SetInteractableIconText(b);
			}
			else if (opt.Length > 0 && opt[0])
			{
				be.SetInteractableText(b);
			}
			else
			{
				be.SetInteractable(b);
			}
		}
	}
}
