/*
 * Fills fields marked with SetComponent by looking up objects from the attribute path, for every
 * class from the concrete type down to just above ComponentsBase. Fields that already hold a
 * value, such as Inspector assignments, are left alone.
 */
using System;
using System.Reflection;
using UnityEngine;
using CoreSystem;

/// <summary>
/// SetComponent の付いたフィールドを、そのパスにあるオブジェクトで埋める部品の基底。
/// </summary>
public partial class ComponentsBase : CoreMonoBehaviour
{
	/// <summary>コンポーネント取得処理：まだ空のフィールドをパスから埋める</summary>
	public virtual void SetControlComponents()
	{
		for (Type t = this.GetType(); t != null && t != typeof(ComponentsBase); t = t.BaseType)
		{
			// Using DeclaredOnly per class reaches private fields of base classes, which a single
			// GetFields on the derived type would not return.
			foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			{
				var attr = (CoreSystem.SetComponentAttribute)Attribute.GetCustomAttribute(f, typeof(CoreSystem.SetComponentAttribute));
				if (attr == null || !this.IsEmpty(f.GetValue(this)))
				{
					continue;
				}
				if (f.FieldType.IsArray)
				{
					Type et = f.FieldType.GetElementType();
					// Arrays get attr.Count elements, each looked up by its own path. A negative
					// count gives an empty array, and a missing object leaves a null element.
					int count = Math.Max(attr.Count, 0);
					Array array = Array.CreateInstance(et, count);
					for (int i = 0; i < count; i++)
					{
						array.SetValue(this.FindComponent(attr.GetPath(i), et), i);
					}
					f.SetValue(this, array);
				}
				else
				{
					f.SetValue(this, this.FindComponent(attr.path, f.FieldType));
				}
			}
		}
	}

	/// <summary>リセット処理：フィールドを取り直す</summary>
	public virtual void ResetControlComponents()
	{
		this.SetControlComponents();
	}

	private bool IsEmpty(object v)
	{
		if (v is UnityEngine.Object)
		{
			// Uses Unity's equality, so a destroyed object also counts as empty.
			return (UnityEngine.Object)v == null;
		}
		if (v is Array)
		{
			return ((Array)v).Length == 0;
		}
		return v == null;
	}

	// パスのオブジェクト（"this" は自分、"./名前" はシーンのルート）からその型の物を取る
	private object FindComponent(string path, Type type)
	{
		Transform tr;
		if (path == "this")
		{
			tr = this.transform;
		}
		else if (path.StartsWith("./"))
		{
			GameObject go = GameObject.Find(path.Substring(2));
			tr = (go != null) ? go.transform : null;
		}
		else
		{
			tr = this.transform.Find(path);
		}
		if (tr == null)
		{
			return null;
		}
		// A GameObject is not a component, so it is taken from the Transform instead.
		if (type == typeof(GameObject))
		{
			return tr.gameObject;
		}
		if (type == typeof(Transform))
		{
			return tr;
		}
		return tr.GetComponent(type);
	}
}
