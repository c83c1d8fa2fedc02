/*
 * Handlers for mission, map-scene, turn, battle and unlock events. They update the shared save
 * state through _user and UserDataSet.Save and hand division and domestic work to
 * FunctionSet.Instance. SetMission stores the mission, and SetMapdata then reads that stored
 * mission to load the map header. Turn and battle handlers advance the gameData.missions counter,
 * queue enemy attack plans and revive wiped-out divisions. OnEndCheck sets mapData.result to 1 or
 * 2 or leaves it unchanged. OnMapSceneEnd folds the missions count into the total turn count and
 * runs the domestic turn step only when result is 1.
 */
using System;
using System.Collections.Generic;
using DataSet;
using CoreSystem;
using UnityEngine;
using UnityEngine.UI;

namespace FunctionSets
{
	/// <summary>
	/// イベント関連処理
	/// </summary>
	public class GameLoopEvents : FunctionSetBase
	{
		/// <summary>
		/// マップシーン終了状態列挙子
		/// </summary>
		public enum EndState
		{
			//味方の戦闘終了
			PlayerBattle,
			//敵の戦闘終了
			EnemyBattle,
			//味方の戦闘放棄
			PlayerHeld,
			//敵の戦闘放棄
			EnemyHeld,
			//手番強制終了
			TrunEnd,
		}

		/// <summary>
		/// シーン読み込み後のイベント
		/// </summary>
		[Obsolete]
		public void OnSceneLoaded()
		{
			CDebug.Logx(CDEnum.GAME, "Call OnSceneLoaded");
		}

		/// <summary>
		/// 拠点シーン開始時のイベント
		/// </summary>
		public void OnMissionStart()
		{
			CDebug.Logx(CDEnum.GAME, "Call OnMissionStart");
			// Puts the map UI state back to its first state and rebuilds the per-mission battle
			// data before the base scene runs.
			_user.mapData.mapstate = UIMapState.first;
			_user.gameData.InitMissionBattleDatas();
		}

		/// <summary>
		/// マップシーン開始時のイベント
		/// </summary>
		public void OnMapSceneStart()
		{
			// In mode 1 the enemy side is also unlocked at scene start. The missions increment
			// here means the first turn counts as 1.
			CDebug.Logx(CDEnum.MAP, "Call OnMapSceneStart");
			//戦利品数を加算させる
			_user.mapData.SetWinCount();
			//勝敗リセット
			_user.mapData.result = 0;
			//防衛を破棄しておく
			_user.divisions.ClearForceAll();
			//特殊な条件ならばこの時点でフラグを作成
			if( _user.mapData.headData.mode==1 )
			{
				//常時解除
				FunctionSet.Instance.division.UnLockDivisionEnemy(true);
			}
			//ターン解除
			FunctionSet.Instance.division.UnLockDivision(true);
			//ターン開始時にカウントを進める
			_user.gameData.missions++;
		}

		/// <summary>
		/// マップターン開始時のイベント
		/// </summary>
		public void OnTurnStart()
		{
			// Unlocks both sides before advancing the counters, so every division can act in the
			// new turn. The week time and battle count change only here.
			CDebug.Logx(CDEnum.GAME, "Call OnTurnStart");
			//ターン解除
			FunctionSet.Instance.division.UnLockDivisionEnemy(true);
			FunctionSet.Instance.division.UnLockDivision(true);
			//ターンが進んだ時の処理
			_user.gameData.missions++;
			_user.gameData.weekTime.IncTime();
			_user.gameData.InitCountBattle();
		}
		
		/// <summary>
		/// マップターン終了時のイベント
		/// </summary>
		public void OnTurnEnd()
		{
			CDebug.Logx(CDEnum.GAME, "Call OnTurnEnd");
			FunctionSet.Instance.division.OnTurnEndProc();
		}
		
		/// <summary>
		/// 戦闘直前のイベント
		/// </summary>
		public void OnBattle()
		{
			CDebug.Logx(CDEnum.GAME, "Call OnBattle");
		}

		/// <summary>
		/// 戦闘終了直後のイベント
		/// </summary>
		public void OnBattleEnd()
		{
			// OnMapCheck runs first, so divisions are removed before the wiped-out ones below are
			// revived.
			CDebug.Logx(CDEnum.GAME, "Call OnBattleEnd");
			//updateの実行
			OnMapCheck();
			{
				for (int i = 0; i < _user.divisions.player.Count; i++)
				{
					DivisionData div = _user.divisions.player[i];
					if (div.CheckAlive() == 0)
					{
					    div.HP1All();
					}
				}	
			}
				for (int i = 0; i < _user.divisions.enemy.Count; i++)
				{
					DivisionData div = _user.divisions.enemy[i];
					if (div.CheckAlive() == 0)
					{
						for (int k = 0; k < div.unit.Count; k++)
						{
							if (div.CheckUnit(k))
							{
								// Only unit slots that pass CheckUnit are healed to max. A wiped
								// enemy division comes back at full strength in those slots.
								div.unit[k].hp.now = div.unit[k].hp.max;
							}
						}
						// The reinforcement count is reset from the enemyDivision value, so a
						// revived enemy can send reinforcements again.
						div.reinforcements = div.enemyDivision.reinforcements;
					}
				}
		}
		
		/// <summary>
		/// プレイヤー移動直後のイベント
		/// </summary>
		public void OnPleyerMove()
		{
			CDebug.Logx(CDEnum.GAME, "Call OnPleyerMove");
		}
		
		/// <summary>
		/// 敵のターン開始時のイベント
		/// </summary>
		public void OnEnemyTurnStart()
		{
			CDebug.Logx(CDEnum.GAME, "Call OnEnemyTurnStart");
			// The attack plans from EnemyAttack are queued before the reinforcement entries.
			_user.mapData.AddEnemyCue(EnemyAttack());
			_user.mapData.AddEnemyCueReinforcements();
		}

		/// <summary>
		/// 敵のターン戦闘終了直後のイベント
		/// </summary>
		public void OnEnemyTurnBattleEnd()
		{
			// Same as OnBattleEnd, except that wiped enemy divisions are restored through FullAll
			// instead of a per-unit loop.
			CDebug.Logx(CDEnum.GAME, "Call OnEnemyTurnBattleEnd");
			//updateの実行
			OnMapCheck();
			{
				for (int i = 0; i < _user.divisions.player.Count; i++)
				{
					DivisionData div = _user.divisions.player[i];
					if (div.CheckAlive() == 0)
					{
						div.HP1All();
					}
				}	
			}
			{
				for (int i = 0; i < _user.divisions.enemy.Count; i++)
				{
					DivisionData div = _user.divisions.enemy[i];
					if (div.CheckAlive() == 0)
					{
						div.FullAll();
						div.reinforcements = div.enemyDivision.reinforcements;
					}
				}
			}
		}
		
		/// <summary>
		/// 敵ターン終了時のイベント
		/// </summary>
		public void OnEnemyTurnEnd()
		{
			CDebug.Logx(CDEnum.GAME, "Call OnEnemyTurnEnd");
			// The domestic turn step runs before the forces recover.
			FunctionSet.Instance.domestic.TurnEndProc();
			FunctionSet.Instance.division.TurnRecoveryForce();
		}
		
		/// <summary>
		/// updateを行うタイミング
		/// </summary>
		public void OnMapCheck()
		{
			CDebug.Logx(CDEnum.GAME, "Call OnMapCheck");
			FunctionSet.Instance.division.OnMapCheckProc();
			var mds = _user.mapData.UIDatas;

			// UIDatas may be null, and then only the division step above runs.
			if( mds != null )
				mds.RemoveDivisions();

		}

		/// <summary>
		/// 終了判定を行うタイミング
		/// </summary>
		public void OnEndCheck( EndState st )
		{
			// mapData.result is written only when a branch matches, so it otherwise keeps its old
			// value (OnMapSceneStart resets it to 0).
			CDebug.Logx(CDEnum.GAME, "Call OnEndCheck = {0}".Yellow(), st);

			if( _user.mapData.headData.mode==1 )
			{
				//特殊な条件
				if( st == EndState.PlayerBattle )
				{
					// In mode 1 only PlayerBattle is judged. A battle result of -1 or -3 sets 1.
					// Any other battle result with winCount 0 sets 2. For example, battle result 0
					// and winCount 0 gives 2.
					if( _user.gameData.battleData.result == -1 || _user.gameData.battleData.result == -3 )
					{
						_user.mapData.result = 1;
					}
					else if( _user.mapData.winCount == 0 )
					{
						_user.mapData.result = 2;
					}
				}
			}
			else
			{
				switch ( st )
				{
					case EndState.PlayerBattle:
					case EndState.EnemyBattle:
					{
						// This reads the battle result through UserDataSet.Save. A battle result
						// of 0 matches neither branch.
						if (UserDataSet.Save.gameData.battleData.result < 0 && TargetTownCheck( false ))
						{
							_user.mapData.result = 1;
						}
						else if (0 < UserDataSet.Save.gameData.battleData.result && TargetTownCheck( true ) )
						{
							_user.mapData.result = 2;
						}
					}
						break;
					case EndState.PlayerHeld:
					case EndState.EnemyHeld:
					{
						// A held battle has no battle result, so only the town counts decide; the
						// false check is tried first.
						if (TargetTownCheck( false ))
						{
							_user.mapData.result = 1;
						}else if( TargetTownCheck( true ) )
						{
							_user.mapData.result = 2;
						}
					}
						break;
					// With winCondition 1 and winData 10, provision 8: missions 8 sets 2 and
					// missions 10 sets 1, because the winData check comes first. In the other
					// branch the provision check uses >, so provision 8 needs missions 9.
					case EndState.TrunEnd:
					{
						//支援ターン値より大きかったら終了する
						if( _user.mapData.headData.winCondition == 1 )
						{
							//ターン制（勝利優先）
							if( _user.gameData.missions >= _user.mapData.headData.winData )
							{
								_user.mapData.result = 1;
							}else if( _user.gameData.missions >= _user.gameData.missionData.provision ) {
								_user.mapData.result = 2;
							}
						}
						else
						{
						    //支援優先
						    if( _user.gameData.missions > _user.gameData.missionData.provision )
						    {
						        _user.mapData.result = 2;
						    }else if( TargetTownCheck( false ) )
						    {
						        _user.mapData.result = 1;
						    }else if( TargetTownCheck( true ) )
						    {
						        _user.mapData.result = 2;
						    }	
						}
						
					}
						break;
				}
			}
			CDebug.Logx(CDEnum.GAME, "Call OnEndCheck = {0}", _user.mapData.result);
		}

		public bool TargetTownCheck( bool b )
		{
			// True only when GetEnableDminionHeadCount(0, b) returns zero. The log prints fixed
			// zeros around the count.
			var v = _user.mapData.GetEnableDminionHeadCount( 0, b );
			CDebug.Logx(CDEnum.GAME, "TargetTownCheck({0}:{1}) = {2}:{3}", 0, 0, v, 0);
			return v == 0;
		}


		/// <summary>
		/// マップ終了時のイベントtrigger
		/// </summary>
		public void OnMapSceneEnd()
		{
			// The order matters: missions is added to turn and copied to missionBattleDatas[3]
			// before it is zeroed. Zeroing first would store 0 in both.
			CDebug.Logx(CDEnum.GAME, "Call OnMapSceneEnd");
			//マップをセーブする元データを破棄する
			_user.mapData.ClearData();

			//ターン数の保存  経過時間はtimedataに
			_user.gameData.turn += _user.gameData.missions;
			//ターン数の保存
			_user.gameData.missionBattleDatas[3] = _user.gameData.missions;
			//ターン進めるだけ
			_user.gameData.IncTurn();
			//戦略ターンを初期化する
			_user.gameData.missions=0;
			if( _user.mapData.result ==1 )
			//支配都市一覧を作りなおす
				FunctionSet.Instance.domestic.TurnEndProc();

			//一時的に防衛軍を破棄しておく
			_user.divisions.ClearForceAll(); 

			// The menu lock is reset after the defence forces are cleared.
			UserDataSet.Save.mapData.ResetMenuLock();

		}

		/// <summary>
		/// ミッション拠点終了時のevent
		/// </summary>
		public void OnMissionEnd( int n = 0 )
		{
			// Only logs. The argument is not read.
			CDebug.Logx(CDEnum.GAME, "Call OnMissionEnd");


		}

		public List<UIMapData> EnemyAttack()
		{
			// Builds one attack plan per front-line corps tile that has at least one division
			// passing its roll.
			List<UIMapData> rt = new List<UIMapData>();
			var list = _user.mapData.GetFrontLines();
			foreach (var mapdata in list.Keys)
			{
				if (mapdata.IsCorps())
				{
					bool isAttack = false;
					UIMapData m = new UIMapData();
						for (int i = 0; i < 3; i++)
						{
							// Up to three corps slots are checked, and an empty string or "-"
							// marks an unused slot.
							if (mapdata.corps[i] != "" && mapdata.corps[i] != "-")
							{
								//コレユニークじゃなかったか、グローバルに展開しないと検索できない
								var dv = _user.divisions.enemy.Find(_d => _d.id == mapdata.corps[i]);

								if (dv.enable)
								{
									Debug.Log("m.corps[" + i + "]= " + mapdata.corps[i] +"dv = "+dv);
									// Random.Range(0, 100) gives 0 to 99. With progress 30 on a
									// non-upper list, v is 60, so a roll of 45 attacks and a roll
									// of 70 goes to unselectUnit. Progress 0 never attacks.
									var rndbase = UnityEngine.Random.Range(0, 100);
									var add = list.upper ? 1 : 2;
									var v = dv.enemyDivision.progress * add;
									CDebug.Logx(CDEnum.GAME, "EnemyAttack({0}) = {1}<={2}", dv.unique, rndbase, v );
									if (dv.enemyDivision.progress != 0 && v >= rndbase)
									{
										//作成
										m.selectUnit[i] = dv;
										isAttack = true;
									}
									else
									{
										m.unselectUnit.Add(dv);
									}
								}
							}
						}

						if (isAttack)
						{
							m.selectTown = mapdata;
							//強襲都市
							int max = UnityEngine.Random.Range( 0, list[mapdata].Count );
							// The int Random.Range excludes its upper bound, so any front-line
							// neighbour of the tile can be picked with equal chance.
							m.targetTown = list[mapdata][max];
							rt.Add(m);
						}

				}
			}
			return rt;
		}

		public List<UIMapData> EnemyReinforcements( List<DivisionData> rds )
		{
			List<UIMapData> rt = new List<UIMapData>();
			CDebug.Logx( CDEnum.GAME, "reinforcements={0}", rds.Count );
			// Front-line tiles are shuffled by drawing random entries and removing them. Each tile
			// is then visited once, in random order.
			var ft = new List<MapData>( _user.mapData.GetFrontLines().Keys );
			// The count is saved before the loop because ft shrinks as entries are drawn.
			int i = ft.Count;
			var fts = new List<MapData>();
			for (int j = 0; j < i; j++)
			{
				var tmp = UnityEngine.Random.Range( 0, ft.Count );
				//移動させてる
				fts.Add( ft[tmp] );
				ft.RemoveAt( tmp );
			}
			foreach (var mapdata in fts)
			{
				mapdata.SetEnemyReinforcements(rt, rds);
			}
			//リストが存在した時
			if( 0 < rds.Count )
			{
				//敵の中ランダムに増援を設置
				var list = _user.mapData.GetEnablePlayerEnemy();
				//リストの数を覚えておいて、それを持ったリストを作る
				i = list[1].Count;
				fts.Clear();
				for (int j = 0; j < i; j++)
				{
					var tmp = UnityEngine.Random.Range( 0, list[1].Count );
					//移動させてる
					fts.Add( list[1][tmp] );
					list[1].RemoveAt( tmp );
				}
				
				//配置していく
				foreach (var mapdata in fts)
				{
					mapdata.SetEnemyReinforcements(rt, rds);
				}
			}
			return rt;
		}

		/// <summary>
		/// 開放フラグの処理
		/// </summary>
		public void OnOpenCheck()
		{
			CDebug.Logx(CDEnum.GAME, "Call OnOpenCheck");
			//アイテムで確認
			var ch = new Dictionary<string, ItemData>();
			for (int i = 0; i < UserDataSet.Save.itemData.Count; i++)
			{
				ItemData itemData = UserDataSet.Save.itemData[i];
				if( !itemData.id.IsEmpty() )
					ch.Add( itemData.id, itemData );
			}

			OnOpenCheckItem( ch );

			var rdc = new Dictionary<int, RecipeDataSet>();
			for (int i = 0; i < LDRecipeDataSet.Instance.Count; i++)
			{
				RecipeDataSet recipeDataSet = LDRecipeDataSet.Instance[i];
				// When recipes share an index, the first one is kept.
				if (!rdc.ContainsKey( recipeDataSet.index ))
					rdc.Add( recipeDataSet.index, recipeDataSet );
			}

			OnOpenCheckUnit( rdc, ch );
		}

		public void OnOpenCheckItem(Dictionary<string, ItemData> ch )
		{
			// When a closed item's openItem is open, the item is opened and the scan restarts.
			// This way chains open whatever the key order is. Example: with keys A, B, C, where A
			// needs B and B needs C (open), B opens first and the restart then opens A.
			var id = new List<string>( ch.Keys );
			for (int i = 0; i < id.Count; i++)
			{
				var itemData = ch[id[i]];
				//閉じているときは下を見る
				if (!itemData.open)
				{
					if (!itemData.openItem.IsEmpty() && ch[itemData.openItem].open)
					{
						itemData.open = true;
						OnOpenCheckItem( ch );
						return;
					}
				}
			}
		}

		public void OnOpenCheckUnit( Dictionary<int, RecipeDataSet> rdc, Dictionary<string, ItemData> ch)
		{
			// A player unit with release -1 whose recipe's openItem is open gets release 0. The
			// scan then restarts from the first unit.
			for(var i=0; i<UserDataSet.Save.unitData.player.Count; i++ )
			{
				var unit = UserDataSet.Save.unitData.player[i];
				//開放されていないけど、料理本にある
				if (unit.release == -1 && rdc.ContainsKey(unit.index))
				{
					RecipeDataSet r = rdc[unit.index];
					if (!r.openItem.IsEmpty())
					{
						//発見処理
						if (ch[r.openItem].open)
						{
							unit.release = 0;
							OnOpenCheckUnit(rdc, ch );
							return;
						}
					}
				}
			}
		}

		public void SetMissionPhase(int n)
		{
			CDebug.Logx(CDEnum.GAME, "Call SetMissionPhase");
			//拠点に入ったのでステートを進める
			_user.mapData.mapstate = UIMapState.first;
			//拠点に入ったつもりだが、マップ移動は拠点まで行わない
			_user.mapData.missionPhase = 0;
		}

		/// <summary>
		/// ミッションのセット
		/// </summary>
		public void SetMission( string id )
		{
			// Looks up the mission by uid and passes the result on to the overload.
			var m = LDMissionDataSet.Instance.Find(a => a.uid == id );
			SetMission( m );
		}

		/// <summary>
		/// ミッションのセット
		/// </summary>
		public void SetMission( MissionDataSet m )
		{
			//経過日数をセットしておく
			UserDataSet.Save.gameData.moved += m.moved;
			//マップ選択のネクストにミッションのIDを入れる
			UserDataSet.Save.gameData.missionData = m;
			//ミッションのIDをセーブデータに入る
			UserDataSet.Save.gameData.mission = m.ident;
			//戦略ターンを初期化する
			//戦場に入る度カウント進むから、もう一つのmissionsを作る
			UserDataSet.Save.gameData.missions=0;
		}

		/// <summary>
		/// 指定したマップデータを読み込み
		/// </summary>
		public void SetMapdata( int mp )
		{
			// Uses the mission stored by SetMission. If none is set yet, m is null and nothing is
			// loaded.
			MissionDataSet m = UserDataSet.Save.gameData.missionData;
			SetMapdata( mp, m );
		}
		
		public void SetMapdata( int mp, MissionDataSet m)
		{
			//番号指定の出来るゲームmasterと 受け取り番号を引き当てる始めのパラメータにする
			if (m != null)
			{
				CDebug.Logx(CDEnum.GAME, "MissionDataSet({0}:{1})= {2}", m.uid, m.ident, m.mapdata[mp] );

				// mp picks the entry in m.mapdata. Its text asset, named "mapdatas@" plus that
				// entry, is read as JSON into MapHeadData. It becomes headData before its datas
				// are applied.
				MapHeadData mapData =
					BinaryLoad.JsonToObject<MapHeadData>(AssetLoad.Load<TextAsset>("mapdatas@" + m.mapdata[mp]).text);
				UserDataSet.Save.mapData.headData = mapData;
				UserDataSet.Save.mapData.SetMapDataControlOver( mapData.datas, true );
				
			}
		}
	}
}
