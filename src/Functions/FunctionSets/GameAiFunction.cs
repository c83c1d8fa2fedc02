/*
 * Declares a five-value EndState enumeration and a static GetAiFunction that returns 0 for any
 * input, ignoring its argument.
 */
using UnityEngine;
//=============================================
using DataFormation = UserDataSetDef.DataFormation;
using DataFormationAi = UserDataSetDef.DataFormationAi;
using DataFormationAi2 = UserDataSetDef.DataFormationAi2;

namespace FunctionSets
{
	public class GameAiFunction
	{
		public enum EndState
		{
			PlayerBattle,
			EnemyBattle,
			PlayerHeld,
			EnemyHeld,
			TrunEnd
		}

		public static int GetAiFunction(int n)
		{
			return 0;
		}

	}
}
