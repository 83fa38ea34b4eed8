using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace ShineEngine
{
	/// <summary>
	/// UI下拉框
	/// </summary>
	public class UIDropdown:UIObject
	{
		/// <summary>
		/// 下拉框组件
		/// </summary>
		private Dropdown _dropdown;

		public UIDropdown()
		{
			_type=UIObjectType.Dropdown;
		}

		public override void init(GameObject obj)
		{
			base.init(obj);

			_dropdown=getComponent<Dropdown>();
		}

		/// <summary>
		/// 下拉框组件
		/// </summary>
		public Dropdown dropdown
		{
			get {return _dropdown;}
		}

		/// <summary>
		/// 选项组
		/// </summary>
		public List<Dropdown.OptionData> options
		{
			get {return _dropdown.options;}
		}

		/// <summary>
		/// 当前选中序号
		/// </summary>
		public int value
		{
			get {return _dropdown.value;}
			set {_dropdown.value=value;}
		}
	}
}
