using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// シーンの部品の絵の表（*ImageObject：SetAsset の付いた・シーンで結ばれたフィールド）と SetAssets の絵の並びを埋める：シーンファイルがアセットを結んでいた分。
/// 表の絵の配列は、名前「表の名前_配列の名前_番号」の絵（Resources.Load）で満たす。
/// </summary>
public static class SceneAssets
{
	/// <summary>表の一つの配列の絵の数。呼び出し側は番号（属性・職・土地・評価など）で引くだけなので 32 とした</summary>
	public const int SPRITE_COUNT = 32;

	private static readonly Dictionary<string, ScriptableObject> _assets = new Dictionary<string, ScriptableObject>();

	/// <summary>部品の空いている SetAsset フィールドに表を入れる</summary>
	public static void Fill(IEnumerable<MonoBehaviour> components)
	{
		foreach (MonoBehaviour c in components)
		{
			for (Type t = c.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					// SetAssets の名前の絵の並び
					var names = (CoreSystem.Expander.SetAssetsAttribute)Attribute.GetCustomAttribute(f, typeof(CoreSystem.Expander.SetAssetsAttribute));
					if (names != null && f.FieldType == typeof(Sprite[]))
					{
						Sprite[] now = (Sprite[])f.GetValue(c);
						if (now == null || now.Length == 0)
						{
							f.SetValue(c, Array.ConvertAll(names.names, n => Resources.Load<Sprite>(n)));
						}
						continue;
					}
					// SetAsset の名前の表、名前の無い表（シーンで結んだ *ImageObject）は型の名前
					var attr = (CoreSystem.SetAssetAttribute)Attribute.GetCustomAttribute(f, typeof(CoreSystem.SetAssetAttribute));
					if (!typeof(ScriptableObject).IsAssignableFrom(f.FieldType) || (f.GetValue(c) as UnityEngine.Object) != null
						|| (attr == null && !(f.IsPublic || f.IsDefined(typeof(SerializeField), false))))
					{
						continue;
					}
					f.SetValue(c, Load((attr != null) ? attr.name : f.FieldType.Name, f.FieldType));
				}
			}
		}
	}

	/// <summary>名前の表（一度作った物は使い回す）</summary>
	public static ScriptableObject Load(string name, Type type)
	{
		ScriptableObject so;
		if (_assets.TryGetValue(name, out so) && so != null && so.GetType() == type)
		{
			return so;
		}
		so = ScriptableObject.CreateInstance(type);
		so.name = name;
		foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public))
		{
			if (f.FieldType == typeof(Sprite[]))
			{
				var sprites = new Sprite[SPRITE_COUNT];
				for (int i = 0; i < sprites.Length; i++)
				{
					sprites[i] = Resources.Load<Sprite>(name + "_" + f.Name + "_" + i);
				}
				f.SetValue(so, sprites);
			}
		}
		_assets[name] = so;
		return so;
	}
}
