using ShineEngine;
using src.game.repository;

namespace hotfix
{
	/// <summary>
	/// Load, save and clear do nothing, so nothing is persisted. The memento exists only through
	/// CreateMemento.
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
	}
}
