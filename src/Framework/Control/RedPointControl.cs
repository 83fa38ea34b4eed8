using ShineEngine;

/// <summary>
/// 红点控制:每种红点的数量由toCountOne计算并缓存,刷新后数量有变则派发角色事件(红点类型为参数)
/// </summary>
public class RedPointControl
{
	/// <summary>
	/// 各类型红点数
	/// </summary>
	private IntIntMap _counts=new IntIntMap();

	/// <summary>
	/// 计算过的类型
	/// </summary>
	private IntSet _counted=new IntSet();

	/// <summary>
	/// 红点数(没刷新过的先计算)
	/// </summary>
	public int get(int type)
	{
		if(!_counted.contains(type))
		{
			refreshOne(type);
		}

		return _counts.get(type);
	}

	/// <summary>
	/// 是否有红点
	/// </summary>
	public bool has(int type)
	{
		return get(type)>0;
	}

	/// <summary>
	/// 刷新一种红点
	/// </summary>
	public void refreshOne(int type)
	{
		if(GameC.player==null || !GameC.player.system.inited())
		{
			_counted.remove(type);
			return;
		}

		int num=toCountOne(type);

		_counted.add(type);

		int old=_counts.get(type);

		if(old==num)
			return;

		if(num==0)
			_counts.remove(type);
		else
			_counts.put(type,num);

		GameC.player.dispatch(PlayerEventType.RedPointChanged,type);
	}

	/// <summary>
	/// 刷新一种红点(arg为调用处附带的子键,数量仍按类型整体计算)
	/// </summary>
	public void refreshOne(int type,object arg)
	{
		refreshOne(type);
	}

	/// <summary>
	/// 刷新全部计算过的红点
	/// </summary>
	public void refreshAll()
	{
		int[] types=_counted.toArray();

		for(int i=0;i<types.Length;++i)
		{
			refreshOne(types[i]);
		}
	}

	/// <summary>
	/// 计算一种红点的数量(未知类型为0个)
	/// </summary>
	protected virtual int toCountOne(int type)
	{
		return 0;
	}
}
