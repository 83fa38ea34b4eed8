using UnityEngine;

namespace ShineEngine
{
	/// <summary>
	/// UI元素组件(预制上按顺序记录导出的子对象)
	/// </summary>
	public class UIElementComponent:MonoBehaviour
	{
		/// <summary>
		/// 导出组(UIElement按序号绑定)
		/// </summary>
		public ElementInfo[] exports;

		/// <summary>
		/// 是否是空白占位(缺美术资源时补出导出组的对象)
		/// </summary>
		internal bool isBlank=false;

		/// <summary>
		/// 获取对象上的元素组件,没有时补一个空白占位的
		/// </summary>
		internal static UIElementComponent getOrBlank(GameObject obj)
		{
			UIElementComponent re=obj.GetComponent<UIElementComponent>();

			if(re==null)
			{
				re=obj.AddComponent<UIElementComponent>();
				re.isBlank=true;
			}

			return re;
		}

		/// <summary>
		/// 对象是否是空白占位(只查已有的组件,不新增)
		/// </summary>
		internal static bool isBlankObject(GameObject obj)
		{
			UIElementComponent[] list=obj.GetComponents<UIElementComponent>();

			return list.Length>0 && list[0].isBlank;
		}

		/// <summary>
		/// 取对象上的组件,空白占位对象上缺少时补上
		/// </summary>
		internal static T getOrBlankComponent<T>(GameObject obj) where T:Component
		{
			T re=obj.GetComponent<T>();

			// On a non-blank object, a missing component is returned as null rather than added.
			if(re==null && isBlankObject(obj))
				re=obj.AddComponent<T>();

			return re;
		}

		/// <summary>
		/// 创建一个空白占位对象(带RectTransform),挂到parent下
		/// </summary>
		internal static GameObject createBlank(string name,Transform parent)
		{
			//引擎的空白占位(缺美术资源)下,子对象也作为占位补出(要什么组件给什么组件)
			Transform made=parent.Find(name);
			GameObject obj=made!=null ? made.gameObject : new GameObject(name,typeof(RectTransform));

			if(made==null)
				obj.transform.SetParent(parent,false);

			obj.AddComponent<UIElementComponent>().isBlank=true;
			return obj;
		}

		/// <summary>
		/// 按路径找子变换;根是空白占位且找不到时,沿路径补出空白对象
		/// </summary>
		internal static Transform findOrBlank(Transform root,string path)
		{
			Transform re=root.Find(path);

			// A non-blank root returns Find's result as is, even when it is null.
			if(re!=null || !isBlankObject(root.gameObject))
				return re;

			re=root;

			// Builds each missing level of the path. For example, "A/B" under an empty blank root
			// makes A and then B inside A, each itself blank, so deeper lookups fill in too.
			foreach(string part in path.Split('/'))
			{
				Transform next=re.Find(part);

				if(next==null)
					next=createBlank(part,re).transform;

				re=next;
			}

			return re;
		}

		/// <summary>
		/// 已有的名为name的直接子对象(不补空白的)
		/// </summary>
		private Transform viewChild(string name)
		{
			foreach(Transform child in transform)
			{
				if(child.name==name)
					return child;
			}

			return null;
		}

		/// <summary>
		/// 空白占位(没有导出组,或是已补过的)时,为缺少的导出项补空白子对象,各在一个名为"名字_holder"的空白外层下(names为各项的名字,按序号)
		/// </summary>
		internal void fillBlankExports(string[] names)
		{
			int has=exports!=null ? exports.Length : 0;

			//有导出组的真实预制不补
			if(has>0 && !isBlank)
				return;

			// Nothing is added when the array already has as many entries as names; with 2 exports
			// and 3 names, only the third is created.
			if(has>=names.Length)
				return;

			// Marking this object blank lets later calls with more names extend the array again.
			isBlank=true;

			ElementInfo[] re=new ElementInfo[names.Length];

			for(int i=0;i<has;++i)
			{
				re[i]=exports[i];
			}

			for(int i=has;i<names.Length;++i)
			{
				ElementInfo info=new ElementInfo();
				//各项在自己的空白外层里(如真实预制里导出项在所在的行里,隐藏其父只隐藏该项)
				Transform holder=createBlank(names[i]+"_holder",transform).transform;
				//预制的视图文件给出的同名子对象(带着代码读的子对象)移进外层
				Transform viewed=viewChild(names[i]);

				// A same-named child already directly under this object is moved into the holder,
				// so the lookup below finds it instead of creating a blank one.
				if(viewed!=null)
					viewed.SetParent(holder,false);

				info.obj=findOrBlank(holder,names[i]).gameObject;
				re[i]=info;
			}

			exports=re;
		}
	}
}
