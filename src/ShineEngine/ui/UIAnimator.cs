using UnityEngine;

namespace ShineEngine
{
	/// <summary>
	/// UI动画机
	/// </summary>
	public class UIAnimator:UIObject
	{
		/// <summary>
		/// 动画机组件
		/// </summary>
		private Animator _animator;

		public UIAnimator()
		{
			_type=UIObjectType.Animator;
		}

		public override void init(GameObject obj)
		{
			base.init(obj);

			_animator=getComponent<Animator>();
		}

		/// <summary>
		/// 动画机组件
		/// </summary>
		public Animator animator
		{
			get {return _animator;}
		}
	}
}
