using System.Collections;

namespace TaskCoroutine
{
	/// <summary>
	/// A coroutine that can be paused and stopped and tells when it finished. TaskManager runs it.
	/// </summary>
	public class Task
	{
		/// <summary>Told that the task finished; manual is true when it was stopped before its end.</summary>
		public delegate void FinishedHandler(bool manual);

		/// <summary>Raised when the task finished.</summary>
		public event FinishedHandler Finished;

		private readonly IEnumerator _routine;
		private bool _stopped;

		/// <summary>Whether the task runs (started and not yet finished).</summary>
		public bool Running { get; private set; }

		/// <summary>Whether the task is paused.</summary>
		public bool Paused { get; private set; }

		public Task(IEnumerator routine, bool autoStart = true)
		{
			_routine = routine;
			if (autoStart)
			{
				Start();
			}
		}

		/// <summary>Starts the task.</summary>
		public void Start()
		{
			if (Running)
			{
				return;
			}
			Running = true;
			TaskManager.run(this);
		}

		/// <summary>The coroutine the manager runs: steps the routine while not paused, then tells the end.</summary>
		internal IEnumerator body()
		{
			while (Running)
			{
				if (Paused)
				{
					yield return null;
				}
				else if (_routine != null && _routine.MoveNext())
				{
					yield return _routine.Current;
				}
				else
				{
					Running = false;
				}
			}
			Finished?.Invoke(_stopped);
		}
	}
}
