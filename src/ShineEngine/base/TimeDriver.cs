/*
 * Keeps callbacks in three maps, one per Unity phase (update, fixedUpdate and lateUpdate), each
 * keyed by an increasing index. Each set method returns that index as the handle its clear method
 * takes. Every phase call copies its map into an index-sorted array and runs it, so callbacks may
 * add or clear others while running. Cleared callbacks are skipped through their removed flag, and
 * newly added ones first run in the next call. An exception from one callback is logged and the
 * rest still run.
 */
using System;
using UnityEngine;

namespace ShineEngine
{
	/// <summary>
	/// 时间驱动(延时,间隔,每帧,fixedUpdate,lateUpdate回调)
	/// 由ShineBehavious(挂在常驻GameObject上的MonoBehaviour)每帧驱动,第一次取instance时若没有ShineBehavious则自动创建
	/// 时间按帧的Time.deltaTime累计(毫秒);每帧先执行ThreadControl投递到主线程的方法
	/// </summary>
	public class TimeDriver
	{
		/// <summary>
		/// 延时
		/// </summary>
		private const int TimeOut=1;
		/// <summary>
		/// 间隔(一帧最多执行一次)
		/// </summary>
		private const int Interval=2;
		/// <summary>
		/// 固定间隔(按经过的时间补足次数)
		/// </summary>
		private const int IntervalFixed=3;
		/// <summary>
		/// 每帧(带帧间隔毫秒)
		/// </summary>
		private const int Frame=4;
		/// <summary>
		/// 每帧update
		/// </summary>
		private const int Update=5;
		/// <summary>
		/// 下一帧执行一次
		/// </summary>
		private const int CallLater=6;

		/// <summary>
		/// Created together with its driving behaviour on the first read of instance.
		/// </summary>
		private static TimeDriver _instance;

		/// <summary>
		/// 单例
		/// </summary>
		public static TimeDriver instance
		{
			get
			{
				if(_instance==null)
				{
					_instance=new TimeDriver();
					_instance.ensureBehaviour();
				}

				return _instance;
			}
		}

		/// <summary>
		/// 序号
		/// </summary>
		private int _index=0;

		/// <summary>
		/// update阶段的回调
		/// </summary>
		private IntObjectMap<TimeExecuteData> _dic=new IntObjectMap<TimeExecuteData>();
		/// <summary>
		/// fixedUpdate阶段的回调
		/// </summary>
		private IntObjectMap<TimeExecuteData> _fixedDic=new IntObjectMap<TimeExecuteData>();
		/// <summary>
		/// lateUpdate阶段的回调
		/// </summary>
		private IntObjectMap<TimeExecuteData> _lateDic=new IntObjectMap<TimeExecuteData>();

		/// <summary>
		/// 不足1毫秒的剩余帧时间(秒)
		/// </summary>
		private float _restSecond=0f;

		/// <summary>
		/// 确保有驱动用的ShineBehavious
		/// </summary>
		private void ensureBehaviour()
		{
			// An existing ShineBehavious is reused; otherwise a new GameObject is made and kept
			// across scene loads so that updates continue.
			if(ShineBehavious.current==null)
			{
				GameObject obj=new GameObject("ShineBehavious");
				UnityEngine.Object.DontDestroyOnLoad(obj);
				ShineBehavious.current=obj.AddComponent<ShineBehavious>();
			}
		}

		/// <summary>
		/// 加一个回调
		/// </summary>
		private int add(IntObjectMap<TimeExecuteData> dic,int type,Action func,Action<int> intFunc,int delay)
		{
			TimeExecuteData data=new TimeExecuteData();
			// Pre-increment makes the first index 1, and remove ignores indexes of 0 or less, so 0
			// can stand for no callback.
			data.index=++_index;
			data.type=type;
			data.func=func;
			data.intFunc=intFunc;
			data.delay=delay;
			data.time=0;
			dic.put(data.index,data);
			return data.index;
		}

		/// <summary>
		/// 移除一个回调
		/// </summary>
		private void remove(IntObjectMap<TimeExecuteData> dic,int index)
		{
			if(index<=0)
				return;

			TimeExecuteData data=dic.remove(index);

			if(data!=null)
			{
				// The flag matters because a snapshot taken earlier in the same frame may still
				// hold this data.
				data.removed=true;
			}
		}

		/// <summary>
		/// 延时delay毫秒执行一次,返回序号
		/// </summary>
		public int setTimeOut(Action func,int delay)
		{
			return add(_dic,TimeOut,func,null,delay);
		}

		/// <summary>
		/// 取消延时
		/// </summary>
		public void clearTimeOut(int index)
		{
			remove(_dic,index);
		}

		/// <summary>
		/// 立刻执行并取消延时
		/// </summary>
		public void finishTimeOut(int index)
		{
			TimeExecuteData data=_dic.get(index);

			if(data==null || data.type!=TimeOut)
				return;

			// The timeout is removed before func runs, so func may set a new timeout without it
			// being cleared.
			remove(_dic,index);
			data.func();
		}

		/// <summary>
		/// 每delay毫秒执行一次(参数为上次执行后经过的毫秒),返回序号
		/// </summary>
		public int setInterval(Action<int> func,int delay)
		{
			return add(_dic,Interval,null,func,delay);
		}

		/// <summary>
		/// 每delay毫秒执行一次,帧间隔较长时补足次数,返回序号
		/// </summary>
		public int setIntervalFixed(Action func,int delay)
		{
			return add(_dic,IntervalFixed,func,null,delay);
		}

		/// <summary>
		/// 取消间隔
		/// </summary>
		public void clearInterval(int index)
		{
			remove(_dic,index);
		}

		/// <summary>
		/// 每帧执行(参数为帧间隔毫秒),返回序号
		/// </summary>
		public int setFrame(Action<int> func)
		{
			return add(_dic,Frame,null,func,0);
		}

		/// <summary>
		/// 取消每帧
		/// </summary>
		public void clearFrame(int index)
		{
			remove(_dic,index);
		}

		/// <summary>
		/// 每帧update执行,返回序号
		/// </summary>
		public int setUpdate(Action func)
		{
			return add(_dic,Update,func,null,0);
		}

		/// <summary>
		/// 取消每帧update
		/// </summary>
		public void clearUpdate(int index)
		{
			remove(_dic,index);
		}

		/// <summary>
		/// 每次fixedUpdate执行,返回序号
		/// </summary>
		public int setFixedUpdate(Action func)
		{
			// fixedUpdate and lateUpdate callbacks reuse the Update type; callAll only calls func.
			return add(_fixedDic,Update,func,null,0);
		}

		/// <summary>
		/// 取消fixedUpdate
		/// </summary>
		public void clearFixedUpdate(int index)
		{
			remove(_fixedDic,index);
		}

		/// <summary>
		/// 每次lateUpdate执行,返回序号
		/// </summary>
		public int setLateUpdate(Action func)
		{
			return add(_lateDic,Update,func,null,0);
		}

		/// <summary>
		/// 取消lateUpdate
		/// </summary>
		public void clearLateUpdate(int index)
		{
			remove(_lateDic,index);
		}

		/// <summary>
		/// 下一帧执行一次
		/// </summary>
		public void callLater(Action func)
		{
			// No index is returned, so a callLater cannot be cleared.
			add(_dic,CallLater,func,null,0);
		}

		/// <summary>
		/// 帧update(由ShineBehavious调用,deltaTime为秒)
		/// </summary>
		public void onUpdate(float deltaTime)
		{
			// Fractions of a millisecond carry over between frames: deltaTime 0.0166 gives 16 ms
			// and keeps 0.0006 s, so the next 0.0166 becomes 0.0172, or 17 ms.
			float second=deltaTime+_restSecond;
			int delay=(int)(second*1000f);
			_restSecond=second-delay/1000f;

			// Main-thread functions run every frame, even when no update callbacks exist.
			ThreadControl.runMainFuncs();

			if(_dic.isEmpty())
				return;

			TimeExecuteData[] list=snapshot(_dic);

			for(int i=0;i<list.Length;++i)
			{
				TimeExecuteData data=list[i];

				if(data.removed)
					continue;

				try
				{
					switch(data.type)
					{
						case TimeOut:
						{
							data.time+=delay;

							if(data.time>=data.delay)
							{
								// Removed before calling, so a func that throws is not retried
								// next frame.
								remove(_dic,data.index);
								data.func();
							}
						}
							break;
						case Interval:
						{
							data.time+=delay;
							data.passTime+=delay;

							if(data.time>=data.delay)
							{
								//time留下余数以保持频率,传出的是上次执行后实际经过的时间
								int time=data.passTime;
								data.passTime=0;
								// Example with delay 1000: frames totalling 1030 ms fire once,
								// pass 1030 and keep 30; a single 2500 ms frame still fires only
								// once, passing 2500 and keeping 500. A delay of 0 fires every
								// frame.
								data.time=data.delay>0 ? data.time % data.delay : 0;
								data.intFunc(time);
							}
						}
							break;
						case IntervalFixed:
						{
							data.time+=delay;

							// A delay of 0 or less runs once per frame, since subtracting it in
							// the loop below would never end the loop.
							if(data.delay<=0)
							{
								data.time=0;
								data.func();
							}
							else
							{
								// Example with delay 100: a 350 ms frame runs func three times and
								// keeps 50; the removed check stops the loop if func clears
								// itself.
								while(data.time>=data.delay && !data.removed)
								{
									data.time-=data.delay;
									data.func();
								}
							}
						}
							break;
						case Frame:
						{
							// Passes the frame's whole milliseconds, which can be 0 on a frame
							// shorter than 1 ms.
							data.intFunc(delay);
						}
							break;
						case Update:
						{
							data.func();
						}
							break;
						case CallLater:
						{
							// Removed before calling, so it runs only once even if func throws.
							remove(_dic,data.index);
							data.func();
						}
							break;
					}
				}
				catch(Exception e)
				{
					Ctrl.errorLog(e);
				}
			}
		}

		/// <summary>
		/// fixedUpdate(由ShineBehavious调用)
		/// </summary>
		public void onFixedUpdate()
		{
			callAll(_fixedDic);
		}

		/// <summary>
		/// lateUpdate(由ShineBehavious调用)
		/// </summary>
		public void onLateUpdate()
		{
			callAll(_lateDic);
		}

		/// <summary>
		/// 执行表里的全部回调
		/// </summary>
		private void callAll(IntObjectMap<TimeExecuteData> dic)
		{
			if(dic.isEmpty())
				return;

			TimeExecuteData[] list=snapshot(dic);

			for(int i=0;i<list.Length;++i)
			{
				TimeExecuteData data=list[i];

				if(data.removed)
					continue;

				try
				{
					data.func();
				}
				catch(Exception e)
				{
					Ctrl.errorLog(e);
				}
			}
		}

		/// <summary>
		/// 按序号排好的回调快照(回调中可增删)
		/// </summary>
		private TimeExecuteData[] snapshot(IntObjectMap<TimeExecuteData> dic)
		{
			// Sorting by index makes the run order follow the order of adding, whatever order the
			// map visits its values in.
			TimeExecuteData[] re=new TimeExecuteData[dic.size()];
			int n=0;

			dic.forEachValue(v=>
			{
				re[n++]=v;
			});

			Array.Sort(re,(a,b)=>a.index.CompareTo(b.index));
			return re;
		}

		/// <summary>
		/// 回调数据
		/// </summary>
		private class TimeExecuteData
		{
			/// <summary>
			/// Handle returned to callers and also the sort key.
			/// </summary>
			public int index;
			/// <summary>
			/// One of the private type constants.
			/// </summary>
			public int type;
			public Action func;
			public Action<int> intFunc;
			/// <summary>
			/// Period or wait time in milliseconds.
			/// </summary>
			public int delay;
			/// <summary>
			/// Milliseconds accumulated toward the next run.
			/// </summary>
			public int time;
			/// <summary>
			/// Milliseconds since the last run; used only by Interval.
			/// </summary>
			public int passTime;
			/// <summary>
			/// Set when cleared, so any pending snapshot copies are skipped.
			/// </summary>
			public bool removed;
		}
	}
}
