/*
 * Attribute for classes and methods, not inherited by subclasses, carrying one read-only flag that
 * is true unless false is passed.
 */
using System;

namespace ShineEngine
{
	/// <summary>
	/// 标记热更层的类或方法(写作[Hotfix]);[Hotfix(false)]标记类中不走热更的方法
	/// </summary>
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Method,Inherited=false)]
	public class HotfixAttribute:Attribute
	{
		/// <summary>
		/// 是否走热更
		/// </summary>
		public readonly bool isHotfix;

		public HotfixAttribute(bool isHotfix=true)
		{
			this.isHotfix=isHotfix;
		}
	}
}
