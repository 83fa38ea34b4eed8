using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace ShineEngine
{
	/// <summary>
	/// UI模型(一个界面预制的根元素)
	/// 子对象可按导出序号绑定(子类init),也可按路径绑定(toMakeControlList,或toSetCtrlName+toFindCtrl)
	/// </summary>
	public class UIModel:UIElement
	{
		/// <summary>
		/// 控件名到路径
		/// </summary>
		private Dictionary<string,string> _ctrlNames=new Dictionary<string,string>();

		public UIModel()
		{
			_type=UIObjectType.Model;
		}

		public override void init(GameObject obj)
		{
			base.init(obj);

			toMakeControlList();

			_ctrlNames.Clear();
			toSetCtrlName();
			toFindCtrl();
		}

		/// <summary>
		/// 按路径建控件(子类用makeOneControlList逐个绑定)
		/// </summary>
		protected virtual void toMakeControlList()
		{
		}

		/// <summary>
		/// 登记控件路径(子类用setCtrlName逐个登记)
		/// </summary>
		protected virtual void toSetCtrlName()
		{
		}

		/// <summary>
		/// 取登记过的控件(子类用findCtrl逐个取)
		/// </summary>
		protected virtual void toFindCtrl()
		{
		}

		/// <summary>
		/// 在路径上建一个T控件并注册(canMiss:路径不存在时是否不报错)
		/// </summary>
		protected void makeOneControlList<T>(string path,ref T field,bool canMiss=false) where T:UIObject,new()
		{
			Transform trans=UIElementComponent.findOrBlank(_transform,path);

			if(trans==null)
			{
				if(!canMiss)
					Ctrl.errorLog("找不到控件",path);

				return;
			}

			T ui=new T();
			ui.name=trans.name;
			ui.init(trans.gameObject);
			registChild(ui);
			field=ui;
		}

		/// <summary>
		/// 登记控件路径(key为字段名)
		/// </summary>
		protected void setCtrlName(string key,string path)
		{
			_ctrlNames[key]=path;
		}

		/// <summary>
		/// 按登记的路径建控件并注册,类型取同名字段的类型(没登记或路径不存在为null)
		/// </summary>
		protected UIObject findCtrl(string key)
		{
			string path;

			if(!_ctrlNames.TryGetValue(key,out path))
			{
				Ctrl.errorLog("未登记的控件",key);
				return null;
			}

			Transform trans=UIElementComponent.findOrBlank(_transform,path);

			if(trans==null)
			{
				Ctrl.errorLog("找不到控件",key,path);
				return null;
			}

			FieldInfo field=GetType().GetField(key,BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			Type type=field!=null ? field.FieldType : typeof(UIObject);

			UIObject ui=(UIObject)Activator.CreateInstance(type);
			ui.name=key;
			ui.init(trans.gameObject);
			registChild(ui);
			return ui;
		}
	}
}
