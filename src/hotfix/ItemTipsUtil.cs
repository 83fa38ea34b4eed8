using ShineEngine;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;

namespace hotfix
{
	/// <summary>
	/// tips工具类
	/// </summary>
	public class ItemTipsUtil
	{
	}

	public class ItemTipsParam
	{
		public UIBase _bindUIBase;
		
		/// <summary>
		/// 只显示图片和数量
		/// </summary>
		public SList<ItemData> _sList;

		/// <summary>
		/// 目标物体，将弹窗打开在该物体周边
		/// </summary>
		public GameObject _target;

		/// <summary>
		/// 弹出方向，true为下，false为上
		/// </summary>
		public bool _isDown;

		/// <summary>
		/// 是否需要两行
		/// </summary>
		public bool _isTwoRow;

		/// <summary>
		/// The only field that starts true. Every other flag starts false unless set.
		/// </summary>
		public bool _isShowX1 = true;
	}
}
