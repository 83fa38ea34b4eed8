// Stand-in for the Firebase Unity SDK's Firebase.Extensions.TaskExtension (continuations on the main thread).
using System;
using System.Threading.Tasks;

namespace Firebase.Extensions
{
	/// <summary>
	/// Continuations that the SDK runs on Unity's main thread. Here the continuation runs on the thread that
	/// completes the task, or at once on the caller's thread when the task is already complete.
	/// </summary>
	public static class TaskExtension
	{
		public static Task ContinueWithOnMainThread<T>(this Task<T> task, Action<Task<T>> continuation)
		{
			return task.ContinueWith(continuation, TaskContinuationOptions.ExecuteSynchronously);
		}
	}
}
