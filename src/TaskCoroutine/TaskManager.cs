using System.Collections;
using UnityEngine;

namespace TaskCoroutine
{
	/// <summary>
	/// Runs tasks as coroutines of one game object kept for the whole game.
	/// </summary>
	public class TaskManager : MonoBehaviour
	{
		private static TaskManager _singleton;

		/// <summary>
		/// Starts a coroutine as a task; finished, if any, is told when it ends.
		/// </summary>
		public static Task CreateTask(IEnumerator routine, Task.FinishedHandler finished = null)
		{
			Task task = new Task(routine, false);
			if (finished != null)
			{
				task.Finished += finished;
			}
			task.Start();
			return task;
		}

		/// <summary>Runs a task's coroutine on the manager's game object.</summary>
		internal static void run(Task task)
		{
			if (_singleton == null)
			{
				GameObject go = new GameObject("TaskManager");
				DontDestroyOnLoad(go);
				_singleton = go.AddComponent<TaskManager>();
			}
			_singleton.StartCoroutine(task.body());
		}
	}
}
