namespace ShineEngine
{
	/// <summary>
	/// 时间经过数据(记一个起点,经过设定毫秒数后算结束;用于点击防抖等)
	/// </summary>
	public class TimePassData
	{
		/// <summary>
		/// 时长(毫秒)
		/// </summary>
		private long _timeMax;
		/// <summary>
		/// 起点(Ctrl.getTimer)
		/// </summary>
		private long _startTime;
		/// <summary>
		/// 是否已强制结束
		/// </summary>
		private bool _isOver;

		/// <summary>
		/// 创建(从现在开始计时)
		/// </summary>
		public static TimePassData create(long timeMax)
		{
			TimePassData re=new TimePassData();
			re._timeMax=timeMax;
			re.reStart();
			return re;
		}

		/// <summary>
		/// 创建(一开始就是结束状态)
		/// </summary>
		public static TimePassData createForOver(long timeMax)
		{
			TimePassData re=new TimePassData();
			re._timeMax=timeMax;
			re.setOver();
			return re;
		}

		/// <summary>
		/// 设时长(毫秒)
		/// </summary>
		public void setTimeMax(long timeMax)
		{
			_timeMax=timeMax;
		}

		/// <summary>
		/// 从现在重新计时
		/// </summary>
		public void reStart()
		{
			_startTime=Ctrl.getTimer();
			_isOver=false;
		}

		/// <summary>
		/// 设为结束
		/// </summary>
		public void setOver()
		{
			_isOver=true;
		}

		/// <summary>
		/// 设为结束(时间走满)
		/// </summary>
		public void fullTime()
		{
			setOver();
		}

		/// <summary>
		/// 是否已结束
		/// </summary>
		public bool isOver()
		{
			if(_isOver)
				return true;

			if(Ctrl.getTimer()-_startTime>=_timeMax)
			{
				_isOver=true;
				return true;
			}

			return false;
		}
	}
}
