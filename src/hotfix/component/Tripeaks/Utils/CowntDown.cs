using System;
using ShineEngine;
using UnityEngine.UI;

namespace src.hotfix.component.Tripeaks.Utils
{
	/// <summary>
	/// A countdown to an end time (seconds since 1970, as the game's clock gives them) shown as
	/// "hh:mm:ss" and refreshed each second; when the time is up it stops and calls back.
	/// </summary>
	public class CowntDown
	{
		private int _intervalIndex = -1;
		private long _endTime;
		private Text _text;
		private Action _onEnd;
		private Action<string> _onTick;

		/// <summary>
		/// Counts down to endTime in the text; onEnd runs when the time is up.
		/// </summary>
		public void SetTimeIntervel(Text text, long endTime, Action onEnd = null)
		{
			start(text, endTime, onEnd, null);
		}

		/// <summary>
		/// Counts down to endTime; each second the time left goes to onTick when one is given,
		/// else into the text; onEnd runs when the time is up.
		/// </summary>
		public void SetTimeIntervel2(Text text, long endTime, Action onEnd, Action<string> onTick = null)
		{
			start(text, endTime, onEnd, onTick);
		}

		/// <summary>Stops the countdown without calling back.</summary>
		public void dispose()
		{
			if (_intervalIndex != -1)
			{
				TimeDriver.instance.clearInterval(_intervalIndex);
				_intervalIndex = -1;
			}
			_onEnd = null;
			_onTick = null;
		}

		private void start(Text text, long endTime, Action onEnd, Action<string> onTick)
		{
			dispose();
			_text = text;
			_endTime = endTime;
			_onEnd = onEnd;
			_onTick = onTick;
			if (refresh())
			{
				_intervalIndex = TimeDriver.instance.setInterval(tick, 1000);
			}
		}

		private void tick(int passTime)
		{
			refresh();
		}

		/// <summary>Shows the time left; when it is up, stops and calls back. Whether the countdown goes on.</summary>
		private bool refresh()
		{
			long left = _endTime - DateControl.getTimeSeconds();
			if (left < 0)
			{
				left = 0;
			}
			string str = TimeUtils.getTimeStringBySecond(left, true, false);
			if (_onTick != null)
			{
				_onTick(str);
			}
			else if (_text != null)
			{
				_text.text = str;
			}
			if (left > 0)
			{
				return true;
			}
			Action onEnd = _onEnd;
			dispose();
			onEnd?.Invoke();
			return false;
		}
	}
}
