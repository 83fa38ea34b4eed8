/*
 * Keeps static tables that map integer IDs to factory delegates for data, request and response
 * objects, plus a table from request ID to an array of bound response IDs. A maker supplies an
 * offset and an array, and slot i is stored under offset+i. The static constructor calls init, so
 * the engine's own entries from ShineDataMaker are in the data table before the first lookup. The
 * create methods look up the delegate and invoke it, so each call returns a fresh instance. The
 * three create methods handle an unknown ID differently.
 */
using System;

namespace ShineEngine
{
	/// <summary>
	/// 字节控制(数据ID->数据创建方法的注册表,数据/请求/回复共用的创建入口)
	/// 后注册的构造器覆盖先注册的同ID创建方法
	/// </summary>
	public class BytesControl
	{
		/// <summary>
		/// 数据创建方法
		/// </summary>
		private static IntObjectMap<Func<BaseData>> _dataDic=new IntObjectMap<Func<BaseData>>();
		/// <summary>
		/// 请求创建方法
		/// </summary>
		private static IntObjectMap<Func<BaseData>> _requestDic=new IntObjectMap<Func<BaseData>>();
		/// <summary>
		/// 回复创建方法
		/// </summary>
		private static IntObjectMap<Func<BaseData>> _responseDic=new IntObjectMap<Func<BaseData>>();
		/// <summary>
		/// 请求绑定的回复消息组
		/// </summary>
		private static IntObjectMap<int[]> _requestBindDic=new IntObjectMap<int[]>();

		/// <summary>
		/// 是否已加入引擎自带数据
		/// </summary>
		private static bool _inited=false;

		/// <summary>
		/// Static field initializers run before this body, so the maps already exist when init adds
		/// to them, and any first use of BytesControl sees the built-in data registered.
		/// </summary>
		static BytesControl()
		{
			init();
		}

		/// <summary>
		/// 初始化(注册引擎自带数据:DIntData,DateData,DStringData)
		/// </summary>
		public static void init()
		{
			// Lets callers invoke init explicitly after the static constructor has already run,
			// without registering ShineDataMaker a second time.
			if(_inited)
				return;

			_inited=true;
			addDataMaker(new ShineDataMaker());
		}

		/// <summary>
		/// 把构造器的各创建方法放进表
		/// </summary>
		private static void addMakerTo(IntObjectMap<Func<BaseData>> dic,DataMaker maker)
		{
			Func<BaseData>[] list=maker.getList();

			if(list==null)
				return;

			// Example: offset 100 and a list of length 3 with list[1] null registers IDs 100 and
			// 102, and 101 is not touched.
			int offSet=maker.getOffSet();

			for(int i=0;i<list.Length;++i)
			{
				// Null slots are skipped so that gaps in one maker's array do not put null under
				// IDs that other makers may own.
				if(list[i]!=null)
				{
					dic.put(offSet+i,list[i]);
				}
			}
		}

		/// <summary>
		/// 添加数据构造器
		/// </summary>
		public static void addDataMaker(DataMaker maker)
		{
			addMakerTo(_dataDic,maker);
		}

		/// <summary>
		/// 添加请求构造器
		/// </summary>
		public static void addRequestMaker(DataMaker maker)
		{
			addMakerTo(_requestDic,maker);
		}

		/// <summary>
		/// 添加回复构造器
		/// </summary>
		public static void addResponseMaker(DataMaker maker)
		{
			addMakerTo(_responseDic,maker);
		}

		/// <summary>
		/// 添加请求绑定
		/// </summary>
		public static void addRequestBind(MessageBindTool tool)
		{
			int[][] list=tool.getList();

			if(list==null)
				return;

			// Uses the same offset+index scheme as addMakerTo, so bind entry i belongs to request
			// ID offSet+i.
			int offSet=tool.getOffSet();

			for(int i=0;i<list.Length;++i)
			{
				if(list[i]!=null)
				{
					_requestBindDic.put(offSet+i,list[i]);
				}
			}
		}

		/// <summary>
		/// 通过数据ID创建数据(未注册返回null)
		/// </summary>
		public static BaseData createData(int dataID)
		{
			Func<BaseData> func=_dataDic.get(dataID);

			// Returns null without reporting; BytesReadStream.createData is the caller that
			// reports the missing type.
			if(func==null)
				return null;

			return func();
		}

		/// <summary>
		/// 通过消息ID创建请求(未注册返回null)
		/// </summary>
		public static BaseData createRequest(int dataID)
		{
			Func<BaseData> func=_requestDic.get(dataID);

			if(func==null)
			{
				// Ctrl.throwError throws only when ShineSetting.needError is set; otherwise it
				// only logs, and execution reaches the null return.
				Ctrl.throwError("未注册的请求,dataID:",dataID);
				return null;
			}

			return func();
		}

		/// <summary>
		/// 通过消息ID创建回复(未注册返回null)
		/// </summary>
		public static BaseData createResponse(int dataID)
		{
			Func<BaseData> func=_responseDic.get(dataID);

			if(func==null)
				return null;

			return func();
		}

		/// <summary>
		/// 获取请求绑定的回复消息组(无绑定返回null)
		/// </summary>
		public static int[] getRequestBind(int requestID)
		{
			return _requestBindDic.get(requestID);
		}

		/// <summary>
		/// 数组复制(从头复制length个)
		/// </summary>
		public static void arrayCopy<T>(T[] src,T[] des,int length)
		{
			// Both arrays start at index 0, and Array.Copy throws if length is longer than either
			// array.
			Array.Copy(src,0,des,0,length);
		}
	}
}
