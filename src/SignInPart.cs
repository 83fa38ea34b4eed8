/*
 * Player part for daily sign-in. CanSignIn compares the stored last login time with the player's
 * current time. SignInResult stores the login time and day counters it receives, then dispatches
 * SignInSuccess.
 */
using ShineEngine;

/** 该文件为代码工具自动生成 重写部分功能*/
public class SignInPart:PlayerBasePart
{
	public HPlayer hme;
	
	private SignInPartData _d;
	
	public override void setMe(Player player)
	{
		base.setMe(player);
		
		hme=(HPlayer)player;
	}
	
	public override void setData(BaseData data)
	{
		base.setData(data);
		
		_d=(SignInPartData)data;
	}
	
	public SignInPartData getHPartData()
	{
		return _d;
	}
	
	protected override BaseData createPartData()
	{
		return new SignInPartData();
	}
	
	public override void init()
	{
		
	}
	
	public override void dispose()
	{
		
	}
	
	public override void afterReadData()
	{
		
	}

	public override void construct()
	{
		
	}

	protected override void beforeMakeData()
	{
		
	}

	public override void onFunctionOpen(int id)
	{
		
	}

	public override void onFunctionClose(int id)
	{
		
	}

	public bool CanSignIn()
	{
		// Before setData has run there is no data, so signing in is refused.
		if (_d == null) return false;
		long lastLoginTime = _d.lastLoginTime;
		long now = hme.getTimeMillis();
		// A last login on the same day as now blocks signing in. Any earlier day allows it.
		if (TimeUtils.isSameDay(lastLoginTime, now))
		{
			return false;
		}

		return true;
	}

	/// <summary>
	/// Overwrites all three fields with the given values, then notifies listeners.
	/// </summary>
	public void SignInResult(long lastLoginTime, int accumulatedDay, int continuousDay)
	{
		_d.lastLoginTime = lastLoginTime;
		_d.accumulatedDay = accumulatedDay;
		_d.continuousDay = continuousDay;
		hme.dispatch(GameEventType.SignInSuccess);
	}
}
