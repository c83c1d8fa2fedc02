/*
 * Attributes that mark fields with where their object or asset is found. SetComponentAttribute
 * holds a relative path plus optional arguments; Count and GetPath turn a path containing "{0}"
 * into one path per index. SetAssetAttribute and SetAssetsAttribute hold resource names, and a
 * subclass in the global namespace allows [SetComponent(...)] without importing CoreSystem.
 */
using System;

namespace CoreSystem
{
	/// <summary>
	/// フィールドのオブジェクトがシーンのどこにあるかを示す。
	/// path は持ち主からの相対パス（"this" は持ち主自身、"./名前" はシーンのルート）。
	/// 配列のフィールドは "{0}" を含む path と args[0] = 個数で、"{0}" に 0..個数-1 を入れた各パス。
	/// </summary>
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = false, Inherited = true)]
	public class SetComponentAttribute : Attribute
	{
		public string path;
		public object[] args;

		public SetComponentAttribute(string path, params object[] args)
		{
			this.path = path;
			// params already gives an empty array when no arguments are passed; the guard covers
			// an explicit null.
			this.args = args ?? new object[0];
		}

		/// <summary>配列の時の個数（args[0]）、単体の時は -1</summary>
		public int Count
		{
			get
			{
				// Only an int first argument counts: ("Slot{0}", 4) gives 4 and ("Panel") gives
				// -1, while a long or a string also gives -1.
				if (this.args.Length > 0 && this.args[0] is int)
				{
					return (int)this.args[0];
				}
				return -1;
			}
		}

		/// <summary>index 番目のパス</summary>
		public string GetPath(int index)
		{
			// For example, "Slot{0}" with index 2 gives "Slot2"; a path without "{0}" is returned
			// unchanged for every index.
			return this.path.Contains("{0}") ? string.Format(this.path, index) : this.path;
		}
	}

	/// <summary>
	/// フィールドに読み込むアセット（Resources の名前）を示す。
	/// </summary>
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = false, Inherited = true)]
	public class SetAssetAttribute : Attribute
	{
		public string name;

		public SetAssetAttribute(string name)
		{
			this.name = name;
		}
	}
}

namespace CoreSystem.Expander
{
	/// <summary>
	/// 配列のフィールドに読み込むアセット（Resources の名前の並び）を示す。
	/// </summary>
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = false, Inherited = true)]
	public class SetAssetsAttribute : Attribute
	{
		public string[] names;

		public SetAssetsAttribute(params string[] names)
		{
			this.names = names;
		}
	}
}

/// <summary>CoreSystem.SetComponentAttribute のグローバル名</summary>
public class SetComponentAttribute : CoreSystem.SetComponentAttribute
{
	/// <summary>
	/// Keeps the base's field-only usage, since AttributeUsage is inherited by derived attribute
	/// classes.
	/// </summary>
	public SetComponentAttribute(string path, params object[] args) : base(path, args)
	{
	}
}
