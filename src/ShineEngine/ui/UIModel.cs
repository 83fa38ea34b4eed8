/*
 * Root element of a screen prefab. After base init, init calls three hooks in a fixed order: build
 * controls by path, register control names, then look the controls up. A subclass overrides only
 * the hooks it needs.
 */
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

			// Cleared before the registration hook runs, so a repeated init does not keep names
			// from the previous object.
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
	}
}
