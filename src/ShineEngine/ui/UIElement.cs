/*
 * Binds a UI element class to its prefab. The names of the class's UIObject-typed fields give the
 * expected export order, and init hands them to the object's UIElementComponent so a blank
 * placeholder gets its missing exports filled. Names are found by reflection once per type and
 * cached in a static dictionary.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace ShineEngine
{
	/// <summary>
	/// UI元素(子对象由UIElementComponent的导出组按序号绑定)
	/// </summary>
	public class UIElement:UIObject
	{
		/// <summary>
		/// 各元素类的导出名组缓存
		/// </summary>
		private static Dictionary<Type,string[]> _exportNamesDic=new Dictionary<Type,string[]>();

		public UIElement()
		{
			_type=UIObjectType.Element;
		}

		/// <summary>
		/// 初始化(空白占位时,按本类的UI字段补出导出子对象)
		/// </summary>
		public override void init(GameObject obj)
		{
			base.init(obj);

			UIElementComponent component=UIElementComponent.getOrBlank(obj);
			component.fillBlankExports(getExportNames(GetType()));
		}

		/// <summary>
		/// 元素类声明的UI字段名(按声明顺序,基类在前),即导出组的顺序
		/// </summary>
		private static string[] getExportNames(Type type)
		{
			string[] re;

			if(_exportNamesDic.TryGetValue(type,out re))
				return re;

			List<Type> types=new List<Type>();

			// Climbs up to, but excluding, UIElement and UIModel, inserting each type at the
			// front. For C deriving from B deriving from UIElement, the order is B's fields, then
			// C's.
			for(Type t=type;t!=null && t!=typeof(UIElement) && t!=typeof(UIModel);t=t.BaseType)
			{
				types.Insert(0,t);
			}

			List<string> names=new List<string>();

			foreach(Type t in types)
			{
				FieldInfo[] fields=t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);

				foreach(FieldInfo field in fields)
				{
					if(typeof(UIObject).IsAssignableFrom(field.FieldType))
						names.Add(field.Name);
				}
			}

			re=names.ToArray();
			_exportNamesDic[type]=re;
			return re;
		}
	}
}
