namespace ShineEngine
{
	/// <summary>
	/// UI对象类型
	/// </summary>
	public enum UIObjectType
	{
		/// <summary>
		/// 普通对象
		/// </summary>
		Object,
		/// <summary>
		/// 元素
		/// </summary>
		Element,
		/// <summary>
		/// 模型(整个界面)
		/// </summary>
		Model,
		/// <summary>
		/// 文本
		/// </summary>
		Text,
		/// <summary>
		/// 按钮
		/// </summary>
		Button,
		/// <summary>
		/// 图片
		/// </summary>
		Image,
		/// <summary>
		/// 图片加载器
		/// </summary>
		ImageLoader,
		/// <summary>
		/// 原始图片
		/// </summary>
		RawImage,
		/// <summary>
		/// 原始图片加载器
		/// </summary>
		RawImageLoader,
		/// <summary>
		/// 滑动条
		/// </summary>
		Slider,
		/// <summary>
		/// 开关
		/// </summary>
		Toggle,
		/// <summary>
		/// 输入框
		/// </summary>
		InputField,
		/// <summary>
		/// 下拉框
		/// </summary>
		Dropdown,
		/// <summary>
		/// 骨骼图形
		/// </summary>
		SkeletonGraphic,
		/// <summary>
		/// 骨骼图形加载器
		/// </summary>
		SkeletonGraphicLoader,
		/// <summary>
		/// 骨骼动画
		/// </summary>
		SkeAnimation,
		/// <summary>
		/// 动画机
		/// </summary>
		Animator,
		/// <summary>
		/// 容器
		/// </summary>
		Container,
		/// <summary>
		/// 滚动容器
		/// </summary>
		ScrollView,
	}
}
