/*
 * Sets up the battle backdrop and its weather. CreateStage shows the given sprite on Scenery's
 * SpriteRenderer, splits the current battlefield's weather entry on ';' into weatherList, and
 * applies one entry picked at random. SetStageWeather maps a Japanese weather name onto the three
 * camera filter components and records it in currentWeather. StageWeatherControl steps from
 * currentWeather to a neighbouring intensity, so CreateStage has to run first to fill weatherList.
 * MusicPlay and StageMove handle the background music and a vertical slide of the scenery.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using CoreSystem;
using DG.Tweening;
using UnityEngine;

namespace BattleSystem
{
	public class StageData : MonoBehaviour
	{
		/// <summary>
		/// An empty fn returns at once and leaves the sprite and weather untouched. Otherwise the
		/// sprite is renamed to fn before it is shown.
		/// </summary>
		public void CreateStage(Sprite sp, string fn)
		{
			if (fn.IsEmpty())
			{
				return;
			}
			sp.name = fn;
			CDebug.Logx(CDEnum.BTL, "背景ファイル:" + sp.name);
			this.Scenery.GetComponent<SpriteRenderer>().sprite = sp;
			CDebug.Logx(CDEnum.BTL, "天候：" + UserDataSet.geographDataSet[UserDataSet.Save.gameData.battleData.battleField].image[1]);
			// The battlefield's image[1] holds the allowed weathers separated by ';'. For example,
			// "晴れ;小雨" (clear; light rain) gives two entries, and Random.Range(0, 2) yields 0 or 1
			// with equal chance.
			this.weatherList = UserDataSet.geographDataSet[UserDataSet.Save.gameData.battleData.battleField].image[1].Split(new char[]
			{
				';'
			});
			int num = UnityEngine.Random.Range(0, this.weatherList.Length);
			this.currentWeather = this.weatherList[num];
			CDebug.Logx(CDEnum.BTL, string.Concat(new object[]
			{
				"天候：(総数：",
				this.weatherList.Length,
				"/番号：",
				num,
				")　決定[",
				this.weatherList[num],
				"]"
			}));
			// currentWeather already holds the chosen value here, so SetStageWeather logs it as
			// both the current and the new weather.
			this.SetStageWeather(this.currentWeather);
		}

		/// <summary>
		/// A null clip is skipped; otherwise the clip goes to the shared sound manager as
		/// background music, with false as the second argument.
		/// </summary>
		public void MusicPlay(AudioClip ac)
		{
			if (ac.IsNull())
			{
				return;
			}
			CDebug.Logx(CDEnum.BTL, "音楽ファイル:" + ac.name);
			CoreSystem.SoundManager.SoundManager5.Instance.PlayBgm(ac, false);
		}

		/// <summary>
		/// Tweens Scenery's world Y over 0.75 seconds: "out" moves it to 120, and any other mode
		/// moves it back to 0. isMove is only written here, set to false when either tween
		/// completes.
		/// </summary>
		public void StageMove(string mode)
		{
			if (mode == "out")
			{
				this.Scenery.transform.DOMoveY(120f, 0.75f, false).OnComplete(delegate()
				{
					this.isMove = false;
				});
				return;
			}
			this.Scenery.transform.DOMoveY(0f, 0.75f, false).OnComplete(delegate()
			{
				this.isMove = false;
			});
		}

		/// <summary>
		/// Each rain or snow level may move one step up, stay, or move one step down. The top
		/// levels "嵐" (storm) and "吹雪" (blizzard) can only stay or drop, and the light levels may
		/// clear to "晴れ". The pick is uniform, so "雨" (rain) goes to light rain, rain or heavy rain
		/// with one chance in three each. Any other value, clear included, takes the default
		/// branch, which rebuilds the choices from weatherList.
		/// </summary>
		public void StageWeatherControl()
		{
			int num = 0;
			string text = this.currentWeather;
			string[] array;
			switch (text)
			{
				case "小雨":
					array = new string[]
					{
						"晴れ",
						"小雨",
						"雨"
					};
					break;
				case "雨":
					array = new string[]
					{
						"小雨",
						"雨",
						"大雨"
					};
					break;
				case "大雨":
					array = new string[]
					{
						"雨",
						"大雨",
						"嵐"
					};
					break;
				case "嵐":
					array = new string[]
					{
						"大雨",
						"嵐"
					};
					break;
				case "小雪":
					array = new string[]
					{
						"晴れ",
						"小雪",
						"雪"
					};
					break;
				case "雪":
					array = new string[]
					{
						"小雪",
						"雪",
						"大雪"
					};
					break;
				case "大雪":
					array = new string[]
					{
						"雪",
						"大雪",
						"吹雪"
					};
					break;
				case "吹雪":
					array = new string[]
					{
						"大雪",
						"吹雪"
					};
					break;
				default:
				{
					// flag records whether weatherList holds any rain level, and flag2 any snow
					// level. Each chain stops checking once one match is found.
					bool flag = false;
					bool flag2 = false;
					CDebug.Logx(CDEnum.BTL, "天候： リスト：" + string.Join("/", Array.ConvertAll<string, string>(this.weatherList, (string a) => a.ToString())));
					// Clear is always a candidate; light rain and light snow are added only when
					// the stage allows that kind of weather. For example, a stage listing "晴れ;大雪"
					// yields {"晴れ", "小雪"}, giving one chance in two that snow starts.
					List<string> list = new List<string>
					{
						"晴れ"
					};
					if (!flag)
					{
						flag = (Array.IndexOf<string>(this.weatherList, "小雨") > -1);
					}
					if (!flag)
					{
						flag = (Array.IndexOf<string>(this.weatherList, "雨") > -1);
					}
					if (!flag)
					{
						flag = (Array.IndexOf<string>(this.weatherList, "大雨") > -1);
					}
					if (!flag)
					{
						flag = (Array.IndexOf<string>(this.weatherList, "嵐") > -1);
					}
					if (!flag2)
					{
						flag2 = (Array.IndexOf<string>(this.weatherList, "小雪") > -1);
					}
					if (!flag2)
					{
						flag2 = (Array.IndexOf<string>(this.weatherList, "雪") > -1);
					}
					if (!flag2)
					{
						flag2 = (Array.IndexOf<string>(this.weatherList, "大雪") > -1);
					}
					if (!flag2)
					{
						flag2 = (Array.IndexOf<string>(this.weatherList, "吹雪") > -1);
					}
					CDebug.Logx(CDEnum.BTL, "天候：(雨：" + flag.ToString() + " 雪：" + flag2.ToString() + ")");
					if (flag)
					{
						list.Add("小雨");
					}
					if (flag2)
					{
						list.Add("小雪");
					}
					array = list.ToArray();
					break;
				}
			}
			// Random.Range with int bounds excludes the upper bound, so the index stays inside the
			// array.
			num = UnityEngine.Random.Range(0, array.Length);
			this.SetStageWeather(array[num]);
		}

		/// <summary>
		/// Null or any name outside the eight rain and snow levels disables the snow, rain and
		/// blizzard filters, which gives clear skies. Rain levels drive rainEffect, snow levels
		/// drive snowEffect, and "吹雪" uses blizzardEffect with snow turned off. The name is stored
		/// in currentWeather whatever it is, so the next StageWeatherControl call steps from it.
		/// </summary>
		public void SetStageWeather(string weather)
		{
			CDebug.Logx(CDEnum.BTL, "天候：(現在：" + this.currentWeather + " 変更：" + weather + ")");
			string a = weather;
			if (a != null)
			{
				if (!(a == "小雨"))
				{
					if (!(a == "雨"))
					{
						if (!(a == "大雨"))
						{
							if (!(a == "嵐"))
							{
								if (!(a == "小雪"))
								{
									if (!(a == "雪"))
									{
										if (!(a == "大雪"))
										{
											if (!(a == "吹雪"))
											{
												CDebug.Logx(CDEnum.BTL, "天候：[晴れ]＋＋");
												this.snowEffect.enabled = false;
												this.rainEffect.enabled = false;
												this.blizzardEffect.enabled = false;
											}
											else
											{
												CDebug.Logx(CDEnum.BTL, "天候：[吹雪]＋＋");
												if (!this.snowEffect.IsNull())
												{
													this.blizzardEffect.enabled = true;
												}
												this.snowEffect.enabled = false;
												this.blizzardEffect._Speed = 1.5f;
												this.blizzardEffect._Size = 0.75f;
												this.blizzardEffect._Fade = 0.9f;
											}
										}
										else
										{
											CDebug.Logx(CDEnum.BTL, "天候：[大雪]＋＋");
											if (!this.snowEffect.IsNull())
											{
												this.snowEffect.enabled = true;
											}
											// Heavy snow switches the blizzard filter off, so a
											// blizzard set by an earlier call does not remain
											// alongside the snow.
											this.blizzardEffect.enabled = false;
											this.snowEffect._Visualize = false;
											this.snowEffect._FixDistance = 5f;
											this.snowEffect.Snow_Near = 0.08f;
											this.snowEffect.Snow_Far = 0.55f;
											this.snowEffect.Fade = 1f;
											this.snowEffect.Intensity = 1f;
											this.snowEffect.Size = 1.5f;
											this.snowEffect.Speed = 0.4f;
											this.snowEffect.SnowWithoutObject = 1f;
										}
									}
									else
									{
										CDebug.Logx(CDEnum.BTL, "天候：[雪]＋＋");
										if (!this.snowEffect.IsNull())
										{
											this.snowEffect.enabled = true;
										}
										// The three snow levels share the distance and near/far
										// values and differ in fade, intensity, size, speed and
										// SnowWithoutObject. Speed, for example, is 0.125 for
										// light snow, 0.25 for snow and 0.4 for heavy snow.
										this.snowEffect._Visualize = false;
										this.snowEffect._FixDistance = 5f;
										this.snowEffect.Snow_Near = 0.08f;
										this.snowEffect.Snow_Far = 0.55f;
										this.snowEffect.Fade = 0.8f;
										this.snowEffect.Intensity = 0.5f;
										this.snowEffect.Size = 1.25f;
										this.snowEffect.Speed = 0.25f;
										this.snowEffect.SnowWithoutObject = 0.8f;
									}
								}
								else
								{
									CDebug.Logx(CDEnum.BTL, "天候：[小雪]＋＋");
									if (!this.snowEffect.IsNull())
									{
										this.snowEffect.enabled = true;
									}
									this.snowEffect._Visualize = false;
									this.snowEffect._FixDistance = 5f;
									this.snowEffect.Snow_Near = 0.08f;
									this.snowEffect.Snow_Far = 0.55f;
									this.snowEffect.Fade = 1f;
									this.snowEffect.Intensity = 0.5f;
									this.snowEffect.Size = 1.5f;
									this.snowEffect.Speed = 0.125f;
									this.snowEffect.SnowWithoutObject = 0.5f;
								}
							}
							else
							{
								CDebug.Logx(CDEnum.BTL, "天候：[嵐]＋＋");
								if (!this.rainEffect.IsNull())
								{
									this.rainEffect.enabled = true;
								}
								// Storm is the only level that sets StormFlashOnOff to 1; the
								// weaker rain levels set it to 0.
								this.rainEffect.Fade = 1f;
								this.rainEffect.Intensity = 1f;
								this.rainEffect.DirectionX = 0.25f;
								this.rainEffect.Size = 2f;
								this.rainEffect.Speed = 0.5f;
								this.rainEffect.Distortion = 0.035f;
								this.rainEffect.StormFlashOnOff = 1f;
								this.rainEffect.DropOnOff = 1f;
							}
						}
						else
						{
							CDebug.Logx(CDEnum.BTL, "天候：[大雨]＋＋");
							if (!this.rainEffect.IsNull())
							{
								this.rainEffect.enabled = true;
							}
							this.rainEffect.Fade = 0.9f;
							this.rainEffect.Intensity = 0.8f;
							this.rainEffect.DirectionX = 0.25f;
							this.rainEffect.Size = 1.5f;
							this.rainEffect.Speed = 0.4f;
							this.rainEffect.Distortion = 0.03f;
							this.rainEffect.StormFlashOnOff = 0f;
							this.rainEffect.DropOnOff = 0.8f;
						}
					}
					else
					{
						CDebug.Logx(CDEnum.BTL, "天候：[雨]＋＋");
						if (!this.rainEffect.IsNull())
						{
							this.rainEffect.enabled = true;
						}
						// Rain parameters rise together from light rain to storm: Intensity goes
						// 0.5, 0.6, 0.8, 1, and DropOnOff goes 0.2, 0.5, 0.8, 1.
						this.rainEffect.Fade = 0.8f;
						this.rainEffect.Intensity = 0.6f;
						this.rainEffect.DirectionX = 0.05f;
						this.rainEffect.Size = 1.5f;
						this.rainEffect.Speed = 0.33f;
						this.rainEffect.Distortion = 0.02f;
						this.rainEffect.StormFlashOnOff = 0f;
						this.rainEffect.DropOnOff = 0.5f;
					}
				}
				else
				{
					CDebug.Logx(CDEnum.BTL, "天候：[小雨]＋＋");
					if (!this.rainEffect.IsNull())
					{
						this.rainEffect.enabled = true;
					}
					this.rainEffect.Fade = 0.5f;
					this.rainEffect.Intensity = 0.5f;
					this.rainEffect.DirectionX = 0f;
					this.rainEffect.Size = 1f;
					this.rainEffect.Speed = 0.2f;
					this.rainEffect.Distortion = 0f;
					this.rainEffect.StormFlashOnOff = 0f;
					this.rainEffect.DropOnOff = 0.2f;
				}
			}
			else
			{
				CDebug.Logx(CDEnum.BTL, "天候：[晴れ]＋＋");
				this.snowEffect.enabled = false;
				this.rainEffect.enabled = false;
				this.blizzardEffect.enabled = false;
			}
			// Stored after the effects are set, so the log at the top of the method still shows
			// the previous weather.
			this.currentWeather = weather;
		}

		/// <summary>
		/// Object whose SpriteRenderer shows the backdrop and whose transform StageMove slides.
		/// </summary>
		public GameObject Scenery;

		public bool isMove;

		public CameraFilterPack_3D_Snow snowEffect;

		public CameraFilterPack_Atmosphere_Rain_Pro rainEffect;

		public CameraFilterPack_Blizzard blizzardEffect;

		/// <summary>
		/// Weathers allowed on the current battlefield, filled by CreateStage and read by
		/// StageWeatherControl's default branch.
		/// </summary>
		private string[] weatherList;

		/// <summary>
		/// Name last passed to SetStageWeather. Its initial empty value matches no case in
		/// StageWeatherControl, so it takes the default branch.
		/// </summary>
		private string currentWeather = "";
	}
}
