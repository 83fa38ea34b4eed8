using ShineEngine;
using src.game.repository;

namespace hotfix
{
	/// <summary>
	/// Load, save and clear do nothing, and the pause time is kept only in the memento, so nothing
	/// is persisted. The memento exists only through CreateMemento.
	/// </summary>
	public class ThreeClearRestoreEmptyControl : ThreeClearRestoreControl
	{
		private ThreeClearTool _threeClearTool;

		public void Init(ThreeClearTool threeClearTool)
		{
			_threeClearTool = threeClearTool;
		}

		public override void LoadMemento()
		{
		}

		public override void SaveMemento()
		{
		}

		public override void ClearMemento()
		{
		}

		public override void SetPauseTime(long gameTimer)
		{
			GetMemento().PauseGameTime = gameTimer;
		}
	}
}
