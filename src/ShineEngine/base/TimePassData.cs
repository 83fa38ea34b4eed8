namespace ShineEngine
{
	/// <summary>
	/// 时间经过数据(记经过的毫秒数,达到设定时长后算结束;用于点击防抖等)
	/// </summary>
	public class TimePassData
	{
		/// <summary>
		/// 时长(毫秒)
		/// </summary>
		public int timeMax;
		/// <summary>
		/// 已经过的时间(毫秒)
		/// </summary>
		public long timePass;
		/// <summary>
		/// 上次计入经过时间的时刻(DateControl.getTimeMillis)
		/// </summary>
		protected long _lastCheckTime;

		/// <summary>
		/// 创建(从现在开始计时)
		/// </summary>
		public static TimePassData create(int timeMax)
		{
			TimePassData re=new TimePassData();
			re.timeMax=timeMax;
			re.reStart();
			return re;
		}

		/// <summary>
		/// 创建(一开始就是结束状态)
		/// </summary>
		public static TimePassData createForOver(int timeMax)
		{
			TimePassData re=new TimePassData();
			re.timeMax=timeMax;
			re._lastCheckTime=DateControl.getTimeMillis();
			re.setOver();
			return re;
		}

		/// <summary>
		/// 设时长(毫秒)
		/// </summary>
		public void setTimeMax(int timeMax)
		{
			this.timeMax=timeMax;
		}

		/// <summary>
		/// 从现在重新计时
		/// </summary>
		public void reStart()
		{
			timePass=0;
			_lastCheckTime=DateControl.getTimeMillis();
		}

		/// <summary>
		/// 设为结束
		/// </summary>
		public void setOver()
		{
			timePass=timeMax;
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
			check();
			return timePass>=timeMax;
		}

		/// <summary>
		/// 剩余时间(毫秒,结束后为0)
		/// </summary>
		public long getLastTime()
		{
			check();
			return timePass>=timeMax ? 0 : timeMax-timePass;
		}

		/// <summary>
		/// 把上次计入以来经过的时间计入(满时长后不再增加)
		/// </summary>
		private void check()
		{
			long now=DateControl.getTimeMillis();

			if(timePass<timeMax)
			{
				timePass+=now-_lastCheckTime;

				if(timePass>timeMax)
					timePass=timeMax;
			}

			_lastCheckTime=now;
		}
	}
}
