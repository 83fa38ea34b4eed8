/*
 * Holds a join flag and a tower stage index and moves them through the ShineEngine data pipeline.
 * Both byte formats write newTowerIndex before isJoin, the reverse of the declaration order, and
 * each reader must keep that same order.
 */
using ShineEngine;

/// <summary>
/// 新爬塔玩法一 玩家爬塔数据(data)
/// </summary>
public class NewTowerFunOneData:BaseData
{
	/// <summary>
	/// 数据ID
	/// </summary>
	public const int dataID= 6263;

	/// <summary>
	/// 是否参加
	/// </summary>
	public bool isJoin;

	/// <summary>
	/// 新爬塔关卡索引
	/// </summary>
	public int newTowerIndex;

	public NewTowerFunOneData()
	{
		this._dataID=NewTowerFunOneData.dataID;
	}

	public override string getDataClassName()
	{
		return "NewTowerFunOneData";
	}

	/// <summary>
	/// Differs from the simple read only by the startReadObj/endReadObj bracket around the same two
	/// fields.
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		int pos=stream.startReadObj();

		this.newTowerIndex=stream.readInt();
		this.isJoin=stream.readBoolean();

		stream.endReadObj(pos);
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int pos=stream.startWriteObj();

		stream.writeInt(this.newTowerIndex);
		stream.writeBoolean(this.isJoin);

		stream.endWriteObj(pos);
	}

	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		this.newTowerIndex=stream.readInt();
		this.isJoin=stream.readBoolean();
	}

	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeInt(this.newTowerIndex);
		stream.writeBoolean(this.isJoin);
	}

	/// <summary>
	/// Both fields are value types, so the shadow copy and the full copy below give the same
	/// result.
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is NewTowerFunOneData)) return;
		NewTowerFunOneData mData=(NewTowerFunOneData)data;

		this.newTowerIndex=mData.newTowerIndex;
		this.isJoin=mData.isJoin;
	}

	protected override void toCopy(BaseData data)
	{
		if(!(data is NewTowerFunOneData)) return;
		NewTowerFunOneData mData=(NewTowerFunOneData)data;

		this.newTowerIndex=mData.newTowerIndex;
		this.isJoin=mData.isJoin;
	}

	/// <summary>
	/// Casts without a type check, so an argument of another type throws InvalidCastException.
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		NewTowerFunOneData mData=(NewTowerFunOneData)data;

		if(this.newTowerIndex!=mData.newTowerIndex) return false;
		if(this.isJoin!=mData.isJoin) return false;

		return true;
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs(); writer.sb.Append("newTowerIndex");writer.sb.Append(':');writer.sb.Append(this.newTowerIndex);writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("isJoin");writer.sb.Append(':');writer.sb.Append(this.isJoin);writer.writeEnter();
	}

	/// <summary>
	/// Left empty because the class has no containers to create; the fields' default values already
	/// serve.
	/// </summary>
	public override void initDefault()
	{
	}

	/// <summary>
	/// Returns both fields to their default values so the instance can be reused from the pool.
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		this.newTowerIndex=0;
		this.isJoin=false;
	}
}
