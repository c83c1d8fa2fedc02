/*
 * Holds six battle rating counters. Each getter clamps its field into the matching DataSetDef
 * MIN_RANKINGDATA..MAX_RANKINGDATA range and stores the result back. The setters accept any int,
 * so an out-of-range value only shows up, already clamped, on the next read.
 */
using System;
using System.Runtime.Serialization;

namespace DataSet
{
	/// <summary>
	/// ランキングデータ定義
	/// </summary>
	[DataContract]
	public class RankingData : DataSetBase
	{
		#region [ Field ]

		[DataMember]
		private int _attack;		// 攻撃力評価
		[DataMember]
		private int _strike;		// 対撃力評価
		[DataMember]
		private int _kill;			// 撃墜数評価
		[DataMember]
		private int _death;			// 被墜数評価
		[DataMember]
		private int _battles;		// 戦闘回数評価
		[DataMember]
		private int _winner;		// 勝利回数評価
		#endregion

		#region [ Property ]

		/// <summary>攻撃力評価</summary>
		[IgnoreDataMember]
		public int attack {
			// For example, a stored _attack below MIN_RANKINGDATA_ATTACK reads as that minimum and
			// is kept at it.
			get { return _attack = Math.Min( DataSetDef.MAX_RANKINGDATA_ATTACK,Math.Max( DataSetDef.MIN_RANKINGDATA_ATTACK, _attack ) ); }
			set { _attack = value; }
		}
		/// <summary>対撃力評価</summary>
		[IgnoreDataMember]
		public int strike {
			get { return _strike = Math.Min( DataSetDef.MAX_RANKINGDATA_STRIKE,Math.Max( DataSetDef.MIN_RANKINGDATA_STRIKE, _strike ) ); }
			set { _strike = value; }
		}
		/// <summary>撃墜数評価</summary>
		[IgnoreDataMember]
		public int kill {
			get { return _kill = Math.Min( DataSetDef.MAX_RANKINGDATA_KILL,Math.Max( DataSetDef.MIN_RANKINGDATA_KILL, _kill ) ); }
			set { _kill = value; }
		}
		/// <summary>被墜数評価</summary>
		[IgnoreDataMember]
		public int death {
			get { return _death = Math.Min( DataSetDef.MAX_RANKINGDATA_DEATH,Math.Max( DataSetDef.MIN_RANKINGDATA_DEATH, _death ) ); }
			set { _death = value; }
		}
		/// <summary>戦闘回数評価</summary>
		[IgnoreDataMember]
		public int battles {
			get { return _battles = Math.Min( DataSetDef.MAX_RANKINGDATA_BATTLES,Math.Max( DataSetDef.MIN_RANKINGDATA_BATTLES, _battles ) ); }
			set { _battles = value; }
		}
		/// <summary>勝利回数評価</summary>
		[IgnoreDataMember]
		public int winner {
			get { return _winner = Math.Min( DataSetDef.MAX_RANKINGDATA_WINNER,Math.Max( DataSetDef.MIN_RANKINGDATA_WINNER, _winner ) ); }
			set { _winner = value; }
		}
		#endregion

		#region [ Constructor ]

		/// <summary>
		/// コンストラクタ引数なし
		/// </summary>
		public RankingData()
		{
			// Each counter starts at its own minimum, which is also the lowest value its getter
			// can return.
			_attack   = DataSetDef.MIN_RANKINGDATA_ATTACK;
			_strike   = DataSetDef.MIN_RANKINGDATA_STRIKE;
			_kill     = DataSetDef.MIN_RANKINGDATA_KILL;
			_death    = DataSetDef.MIN_RANKINGDATA_DEATH;
			_battles  = DataSetDef.MIN_RANKINGDATA_BATTLES;
			_winner   = DataSetDef.MIN_RANKINGDATA_WINNER;
		}
		/// <summary>
		/// コンストラクタ引数１
		/// </summary>
		public RankingData( RankingData dat )
		{
			// Goes straight to Set without the defaults above. A null dat throws.
			Set( dat );
		}
		/// <summary>
		/// set method.
		/// </summary>
		public void Set(RankingData dat)
		{
			// Reads go through dat's getters, so each copied value is already clamped, and dat's
			// fields are clamped in place as a side effect.
			_attack   = dat.attack;
			_strike   = dat.strike;
			_kill     = dat.kill;
			_death    = dat.death;
			_battles  = dat.battles;
			_winner   = dat.winner;
		}
		#endregion
	}
}
