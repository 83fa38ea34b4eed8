/*
 * Two queues carry work between threads. addAssistFunc feeds a blocking collection that one
 * background thread, started in init, consumes. addMainFunc feeds a concurrent queue that
 * runMainFuncs drains on whichever thread calls it. addAssistFunc reports an error until init has
 * run, while addMainFunc needs no setup.
 */
using System;
using System.Collections.Concurrent;
using System.Threading;

namespace ShineEngine
{
	/// <summary>
	/// 线程控制(辅助线程执行耗时方法;投递回主线程的方法在TimeDriver每帧update开头执行)
	/// </summary>
	public class ThreadControl
	{
		/// <summary>
		/// 投递到主线程的方法
		/// </summary>
		private static ConcurrentQueue<Action> _mainQueue=new ConcurrentQueue<Action>();
		/// <summary>
		/// 投递到辅助线程的方法
		/// </summary>
		private static BlockingCollection<Action> _assistQueue;
		/// <summary>
		/// 初始化(启动辅助线程)
		/// </summary>
		public static void init()
		{
			if(_assistQueue!=null)
				return;

			_assistQueue=new BlockingCollection<Action>();
			Thread thread=new Thread(runAssist);
			// Marked as background so this thread does not keep the process alive at exit.
			thread.IsBackground=true;
			thread.Name="ShineAssist";
			thread.Start();
		}

		/// <summary>
		/// 辅助线程循环
		/// </summary>
		private static void runAssist()
		{
			// Blocks while waiting for items; a function that throws is logged and the loop
			// continues.
			foreach(Action func in _assistQueue.GetConsumingEnumerable())
			{
				try
				{
					func();
				}
				catch(Exception e)
				{
					Ctrl.errorLog(e);
				}
			}
		}

		/// <summary>
		/// 在辅助线程执行
		/// </summary>
		public static void addAssistFunc(Action func)
		{
			if(_assistQueue==null)
			{
				Ctrl.throwError("ThreadControl未初始化");
				return;
			}

			_assistQueue.Add(func);
		}

		/// <summary>
		/// 在主线程执行(下一次update)
		/// </summary>
		public static void addMainFunc(Action func)
		{
			_mainQueue.Enqueue(func);
		}

		/// <summary>
		/// 执行投递到主线程的方法(TimeDriver每帧调用)
		/// </summary>
		public static void runMainFuncs()
		{
			Action func;

			// Drains until the queue is empty, so functions enqueued during the drain also run in
			// this call.
			while(_mainQueue.TryDequeue(out func))
			{
				try
				{
					func();
				}
				catch(Exception e)
				{
					Ctrl.errorLog(e);
				}
			}
		}
	}
}
