/*
 * Owns one TCP connection at a time. connect blocks on a background thread and startRead loops on
 * another, but both only enqueue closures that onUpdate runs each frame on the main thread, so
 * connection state, onReceive and the virtual callbacks are handled there. Each closure keeps the
 * _connectIndex it was made for and does nothing once close or a new connect has advanced it. Sent
 * requests record their bound responses, and a timer shows the net-delay wait until they arrive or
 * the connection closes. Nothing queued runs until init has registered onUpdate.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using ShineEngine;

/// <summary>
/// 服务器连接基类(TCP):消息为4字节大端长度加消息体,消息体为消息ID加完整字节。
/// 收包在读线程,回复在主线程(TimeDriver的update)执行
/// </summary>
public class BaseServer
{
	/// <summary>
	/// 连接超时(毫秒)
	/// </summary>
	public const int ConnectTimeOut=5000;
	/// <summary>
	/// 等待绑定回复多久后显示网络等待(毫秒)
	/// </summary>
	public const int NetDelayTime=1000;
	/// <summary>
	/// 单条消息最大长度
	/// </summary>
	public const int MaxMessageLength=16*1024*1024;

	/// <summary>
	/// 关闭原因:主动关闭
	/// </summary>
	public const int Close_Initiative=0;
	/// <summary>
	/// 关闭原因:对端关闭
	/// </summary>
	public const int Close_Remote=1;
	/// <summary>
	/// 关闭原因:读写出错
	/// </summary>
	public const int Close_Error=2;

	/// <summary>
	/// 连接
	/// </summary>
	private TcpClient _client;
	/// <summary>
	/// 流
	/// </summary>
	private NetworkStream _stream;
	/// <summary>
	/// 连接序号(每次连接/关闭加一,旧连接的回调作废)
	/// </summary>
	private int _connectIndex=0;
	/// <summary>
	/// 是否已连上
	/// </summary>
	private bool _connected=false;
	/// <summary>
	/// 是否连接中
	/// </summary>
	private bool _connecting=false;

	/// <summary>
	/// 主线程待执行组(读线程写入)
	/// </summary>
	private Queue<Action> _mainQueue=new Queue<Action>();
	/// <summary>
	/// 写锁
	/// </summary>
	private object _writeLock=new object();

	/// <summary>
	/// 连上前的待发请求
	/// </summary>
	private SList<BaseRequest> _waitSendList=new SList<BaseRequest>();

	/// <summary>
	/// 等待中的绑定回复(回复ID:数量)
	/// </summary>
	private IntIntMap _waitBindDic=new IntIntMap();
	/// <summary>
	/// 网络等待计时序号
	/// </summary>
	private int _netDelayIndex=-1;
	/// <summary>
	/// 是否在显示网络等待
	/// </summary>
	private bool _showingNetDelay=false;

	/// <summary>
	/// 帧序号
	/// </summary>
	private int _updateIndex=-1;

	/// <summary>
	/// 初始化(注册各消息构造器,开始主线程驱动)
	/// </summary>
	public virtual void init()
	{
		// The -1 check means repeated init calls register only one update.
		if(_updateIndex==-1)
		{
			_updateIndex=TimeDriver.instance.setUpdate(onUpdate);
		}
	}

	/// <summary>
	/// 析构(关闭连接,停止驱动)
	/// </summary>
	public virtual void dispose()
	{
		close(Close_Initiative,false);

		if(_updateIndex!=-1)
		{
			TimeDriver.instance.clearUpdate(_updateIndex);
			_updateIndex=-1;
		}

		lock(_mainQueue)
		{
			_mainQueue.Clear();
		}

		_waitSendList.clear();
		clearWaitBind();
	}

	/// <summary>
	/// 添加回复构造器
	/// </summary>
	public void addResponseMaker(DataMaker maker)
	{
		BytesControl.addResponseMaker(maker);
	}

	/// <summary>
	/// 添加请求构造器
	/// </summary>
	public void addRequestMaker(DataMaker maker)
	{
		BytesControl.addRequestMaker(maker);
	}

	/// <summary>
	/// 添加客户端请求绑定(请求对应的回复组)
	/// </summary>
	public void addClientRequestBind(MessageBindTool tool)
	{
		BytesControl.addRequestBind(tool);
	}

	/// <summary>
	/// 是否已连上
	/// </summary>
	public bool isConnect()
	{
		return _connected;
	}

	/// <summary>
	/// 是否连接中
	/// </summary>
	public bool isConnecting()
	{
		return _connecting;
	}

	/// <summary>
	/// 连接(异步,结果在主线程回调onConnectSuccess/onConnectFailed)
	/// </summary>
	public void connect(string host,int port)
	{
		// Closing first advances _connectIndex, so callbacks from any earlier attempt are ignored.
		close(Close_Initiative,false);

		// The index is captured by the thread's closure; for example, if close runs while
		// connecting, _connectIndex moves from 3 to 4 and the queued result for 3 is dropped.
		int index=++_connectIndex;
		_connecting=true;

		TcpClient client=new TcpClient();
		client.NoDelay=true;
		_client=client;

		Thread thread=new Thread(()=>
		{
			bool success=false;

			try
			{
				IAsyncResult ar=client.BeginConnect(host,port,null,null);

				// WaitOne returns false after ConnectTimeOut (5000 ms); the attempt then reports
				// failure without calling EndConnect.
				if(ar.AsyncWaitHandle.WaitOne(ConnectTimeOut) && client.Connected)
				{
					client.EndConnect(ar);
					success=true;
				}
			}
			catch(Exception e)
			{
				Ctrl.warnLog("连接失败:",host,port,e.Message);
			}

			addMainFunc(()=>
			{
				if(index!=_connectIndex)
					return;

				_connecting=false;

				if(success)
				{
					// The stream and flag are set before onConnectSuccess, and queued requests are
					// flushed after it, so anything the callback sends goes out ahead of them.
					_stream=client.GetStream();
					_connected=true;
					startRead(client,_stream,index);
					onConnectSuccess();
					flushWaitSend();
				}
				else
				{
					closeClient(client);
					_client=null;
					onConnectFailed();
				}
			});
		});

		thread.IsBackground=true;
		thread.Start();
	}

	/// <summary>
	/// 关闭连接
	/// </summary>
	public void close()
	{
		close(Close_Initiative,false);
	}

	/// <summary>
	/// 关闭连接(needCall:是否回调onClose)
	/// </summary>
	protected void close(int reason,bool needCall)
	{
		bool wasConnected=_connected;

		// Advancing the index voids every closure the old read or connect thread has already
		// queued.
		++_connectIndex;
		_connected=false;
		_connecting=false;

		TcpClient client=_client;
		_client=null;
		_stream=null;

		if(client!=null)
		{
			closeClient(client);
		}

		clearWaitBind();

		// onClose fires only when a live connection is dropped and the caller asked for it, never
		// for a failed or aborted connect.
		if(needCall && wasConnected)
		{
			onClose(reason);
		}
	}

	private void closeClient(TcpClient client)
	{
		try
		{
			client.Close();
		}
		catch(Exception)
		{

		}
	}

	/// <summary>
	/// 开始读线程
	/// </summary>
	private void startRead(TcpClient client,NetworkStream stream,int index)
	{
		Thread thread=new Thread(()=>
		{
			int reason=Close_Remote;

			try
			{
				byte[] head=new byte[4];

				while(true)
				{
					if(!readFully(stream,head,4))
						break;

					// The length is big-endian: bytes 00 00 01 2C give 256+44=300, and the loop
					// then reads exactly 300 more bytes as the body.
					int len=(head[0]<<24) | (head[1]<<16) | (head[2]<<8) | head[3];

					// A length that is zero, negative (top bit set) or over 16 MB ends the loop
					// with Close_Error, and the connection is closed.
					if(len<=0 || len>MaxMessageLength)
					{
						Ctrl.errorLog("消息长度错误:",len);
						reason=Close_Error;
						break;
					}

					byte[] body=new byte[len];

					if(!readFully(stream,body,len))
						break;

					addMainFunc(()=>
					{
						if(index!=_connectIndex)
							return;

						onReceive(body);
					});
				}
			}
			catch(Exception e)
			{
				if(index==_connectIndex)
				{
					Ctrl.warnLog("连接读取出错:",e.Message);
				}

				reason=Close_Error;
			}

			// However the loop ended, the close is done on the main thread, and it is skipped if
			// the connection has already been replaced.
			addMainFunc(()=>
			{
				if(index!=_connectIndex)
					return;

				close(reason,true);
			});
		});

		thread.IsBackground=true;
		thread.Start();
	}

	private static bool readFully(Stream stream,byte[] buf,int len)
	{
		int pos=0;

		while(pos<len)
		{
			// Read may return fewer bytes than asked, so this loops; 0 means the stream has ended.
			int n=stream.Read(buf,pos,len-pos);

			if(n<=0)
				return false;

			pos+=n;
		}

		return true;
	}

	/// <summary>
	/// 加主线程方法(线程安全)
	/// </summary>
	protected void addMainFunc(Action func)
	{
		lock(_mainQueue)
		{
			_mainQueue.Enqueue(func);
		}
	}

	/// <summary>
	/// 每帧(执行读线程送来的方法)
	/// </summary>
	private void onUpdate()
	{
		while(true)
		{
			Action func;

			// Each action is dequeued under the lock but run outside it, so an action may enqueue
			// more, and those run in the same frame.
			lock(_mainQueue)
			{
				if(_mainQueue.Count==0)
					return;

				func=_mainQueue.Dequeue();
			}

			func();
		}
	}

	/// <summary>
	/// 收到一条消息(主线程)
	/// </summary>
	private void onReceive(byte[] body)
	{
		BytesReadStream stream=new BytesReadStream(body);

		// The body starts with the message ID; the remaining bytes are handed to readFromStream.
		int mid=stream.readInt();

		BaseData data=BytesControl.createResponse(mid);

		if(data==null)
		{
			Ctrl.warnLog("未注册的回复,消息ID:",mid);
			return;
		}

		BaseResponse response=data as BaseResponse;

		if(response==null)
		{
			Ctrl.warnLog("消息不是回复类型:",mid,data.getDataClassName());
			return;
		}

		try
		{
			response.readFromStream(stream);
		}
		catch(Exception e)
		{
			Ctrl.errorLog("消息读取出错:",response.getDataClassName(),e.ToString());
			return;
		}

		// A response counts against pending binds only after it reads without error; a read
		// failure leaves the wait in place.
		removeWaitBind(mid);

		if(ShineSetting.needDebugLog)
		{
			Ctrl.debugLog("收到消息:",response.toDataString());
		}

		response.run();
	}

	/// <summary>
	/// 发送请求(未连上时:连接中则排队,否则由canSendOffline决定丢弃)
	/// </summary>
	public virtual void send(BaseRequest request)
	{
		if(!_connected)
		{
			// While connecting, the request is copied once through preSend and queued;
			// flushWaitSend sends it after onConnectSuccess.
			if(_connecting)
			{
				request.preSend();
				_waitSendList.add(request);
				return;
			}

			onSendWithoutConnect(request);
			return;
		}

		doSend(request);
	}

	/// <summary>
	/// 未连接时发送(默认记日志丢弃)
	/// </summary>
	protected virtual void onSendWithoutConnect(BaseRequest request)
	{
		Ctrl.warnLog("未连接,请求未发送:",request.getDataClassName());
	}

	/// <summary>
	/// 发出待发请求
	/// </summary>
	private void flushWaitSend()
	{
		if(_waitSendList.isEmpty())
			return;

		// The list is swapped for a new one before sending; if a send fails and closes the
		// connection, the loop stops and the rest of the old list is dropped.
		SList<BaseRequest> list=_waitSendList;
		_waitSendList=new SList<BaseRequest>();

		for(int i=0,len=list.size();i<len;++i)
		{
			if(!_connected)
				return;

			doSend(list.get(i));
		}
	}

	/// <summary>
	/// 写到连接上
	/// </summary>
	private void doSend(BaseRequest request)
	{
		byte[] body=request.toBytes();
		int len=body.Length;

		byte[] buf=new byte[len+4];
		buf[0]=(byte)(len>>24);
		buf[1]=(byte)(len>>16);
		buf[2]=(byte)(len>>8);
		buf[3]=(byte)len;
		Array.Copy(body,0,buf,4,len);

		NetworkStream stream=_stream;

		try
		{
			lock(_writeLock)
			{
				stream.Write(buf,0,buf.Length);
			}
		}
		catch(Exception e)
		{
			Ctrl.warnLog("发送出错:",request.getDataClassName(),e.Message);
			// A write failure closes with Close_Error and onClose, and skips addWaitBind, so no
			// net-delay wait is started for the lost request.
			close(Close_Error,true);
			return;
		}

		if(ShineSetting.needDebugLog)
		{
			Ctrl.debugLog("发送消息:",request.toDataString());
		}

		addWaitBind(request.getDataID());
	}

	/// <summary>
	/// 记下请求绑定的回复,超时未到显示网络等待
	/// </summary>
	private void addWaitBind(int requestID)
	{
		int[] binds=BytesControl.getRequestBind(requestID);

		if(binds==null || binds.Length==0)
			return;

		for(int i=0;i<binds.Length;++i)
		{
			// Counts are kept per response ID: sending two requests bound to response 1202 stores
			// 2, and each arrival of 1202 lowers it by one.
			_waitBindDic.put(binds[i],_waitBindDic.get(binds[i])+1);
		}

		// Only one timer runs at a time, and none is started while the wait display is already
		// shown.
		if(_netDelayIndex==-1 && !_showingNetDelay)
		{
			_netDelayIndex=TimeDriver.instance.setTimeOut(onNetDelay,NetDelayTime);
		}
	}

	private void removeWaitBind(int responseID)
	{
		int num=_waitBindDic.get(responseID);

		if(num<=0)
			return;

		if(num==1)
			_waitBindDic.remove(responseID);
		else
			_waitBindDic.put(responseID,num-1);

		// When the last pending bind arrives, clearWaitBind cancels the timer and hides the wait
		// display if it is shown.
		if(_waitBindDic.isEmpty())
		{
			clearWaitBind();
		}
	}

	private void clearWaitBind()
	{
		_waitBindDic.clear();

		if(_netDelayIndex!=-1)
		{
			TimeDriver.instance.clearTimeOut(_netDelayIndex);
			_netDelayIndex=-1;
		}

		if(_showingNetDelay)
		{
			_showingNetDelay=false;
			onShowNetDelay(false);
		}
	}

	private void onNetDelay()
	{
		_netDelayIndex=-1;

		if(_waitBindDic.isEmpty())
			return;

		_showingNetDelay=true;
		onShowNetDelay(true);
	}

	/// <summary>
	/// 显示/隐藏网络等待
	/// </summary>
	protected virtual void onShowNetDelay(bool isShow)
	{

	}

	/// <summary>
	/// 连接成功(主线程)
	/// </summary>
	protected virtual void onConnectSuccess()
	{

	}

	/// <summary>
	/// 连接失败(主线程)
	/// </summary>
	protected virtual void onConnectFailed()
	{

	}

	/// <summary>
	/// 连接被关闭(主线程)
	/// </summary>
	protected virtual void onClose(int reason)
	{

	}
}
