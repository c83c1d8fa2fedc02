namespace BattleSystem.SoundManager
{
	/// <summary>
	/// BattleSystem の中から SoundManager.SoundManager5 と書かれた窓口：CoreSystem.SoundManager.SoundManager5 と同じ物
	/// （Instance は基底の一つきりの窓口を返す）。
	/// </summary>
	public class SoundManager5 : CoreSystem.SoundManager.SoundManager5
	{
		private SoundManager5()
		{
		}
	}
}
