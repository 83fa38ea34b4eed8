/*
 * Loads bytes from a local path or an http(s) address and reports completion through one callback,
 * with null bytes on failure. Each load bumps _version and carries its own number, and complete
 * drops results whose number is no longer current, so only the latest load, and none issued before
 * unload, reaches the callback.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace ShineEngine
{
	/// <summary>
	/// 加载器(读本地文件或网络地址的字节,完成后在主线程回调)
	/// </summary>
	public class ShineLoader
	{
		/// <summary>
		/// 网络请求
		/// </summary>
		private static HttpClient _client=new HttpClient();

		/// <summary>
		/// 完成回调
		/// </summary>
		private Action _completeCall;
		/// <summary>
		/// 加载到的字节
		/// </summary>
		private byte[] _bytes;
		/// <summary>
		/// 本次加载序号(unload后旧的加载不再回调)
		/// </summary>
		private int _version=0;

		/// <summary>
		/// 设置完成回调
		/// </summary>
		public void setCompleteCall(Action func)
		{
			_completeCall=func;
		}

		/// <summary>
		/// 从本地路径或file:///地址加载(http地址按网络加载);isBytes保留给调用方,两种都按字节读
		/// </summary>
		public void loadFromOther(string url,bool isBytes=true)
		{
			if(url.StartsWith("http://") || url.StartsWith("https://"))
			{
				loadFromNet(url);
				return;
			}

			string path=url.StartsWith("file:///") ? url.Substring(8) : url;

			if(path.Length>1 && path[1]!=':' && !path.StartsWith("/") && url.StartsWith("file:///"))
				path="/"+path;

			int version=++_version;
			byte[] bytes=null;

			try
			{
				bytes=File.ReadAllBytes(path);
			}
			catch(Exception e)
			{
				Ctrl.errorLog("加载失败:",url,e.Message);
			}

			// The file is read synchronously, yet the callback is deferred through callLater
			// rather than run inside this call.
			TimeDriver.instance.callLater(()=>complete(version,bytes));
		}

		/// <summary>
		/// 从网络地址加载
		/// </summary>
		public void loadFromNet(string url)
		{
			int version=++_version;

			Task.Run(async ()=>
			{
				byte[] bytes=null;

				try
				{
					bytes=await _client.GetByteArrayAsync(url);
				}
				catch(Exception e)
				{
					Ctrl.errorLog("加载失败:",url,e.Message);
				}

				// The result goes through ThreadControl.addMainFunc instead of being completed on
				// the pool thread.
				ThreadControl.addMainFunc(()=>complete(version,bytes));
			});
		}

		/// <summary>
		/// 加载完成(失败时字节为null,也回调)
		/// </summary>
		private void complete(int version,byte[] bytes)
		{
			if(version!=_version)
				return;

			_bytes=bytes;

			if(_completeCall!=null)
				_completeCall();
		}

		/// <summary>
		/// 加载到的字节(失败为null)
		/// </summary>
		public byte[] getBytes()
		{
			return _bytes;
		}

		/// <summary>
		/// 加载到的文本(UTF8,失败为null)
		/// </summary>
		public string getText()
		{
			return _bytes!=null ? Encoding.UTF8.GetString(_bytes) : null;
		}

		/// <summary>
		/// 卸载(丢弃字节,未完成的加载不再回调)
		/// </summary>
		public void unload()
		{
			++_version;
			_bytes=null;
		}
	}
}
