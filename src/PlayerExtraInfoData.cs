/*
 * Holds a set of device and client strings plus an integer lanType, deriving directly from
 * BaseData with no base fields. Field order on the wire is idfv, deviceModel, adCampaign,
 * advertiseId, mediasource, firebaseToken, lanType, ip; mediasource is fifth there although it is
 * declared after ip, and all four stream methods use this order. Shadow copy and deep copy assign
 * the same references, since every field is a string or an int.
 */
using System.Runtime.CompilerServices;
using ShineEngine;
/// <summary>
/// 角色额外信息
/// desc:将额外信息从角色信息数据剥离出来，降低角色信息数据冗余字段
/// createTime:2024/03/26 16:51:45
/// </summary>
public class PlayerExtraInfoData:BaseData
{
	public const int dataID=6213;
	
	///<summary>
	///idfv
	///</summary>
	public string idfv;
	
	///<summary>
	///手机型号
	///</summary>
	public string deviceModel;
	
	///<summary>
	///媒体推广系列(已停用，参考mediasource字段)
	///</summary>
	public string adCampaign;
	
	///<summary>
	///推广数据
	///</summary>
	public string advertiseId;
	
	///<summary>
	///firebase推送token
	///</summary>
	public string firebaseToken;
	
	///<summary>
	///语言类型
	///</summary>
	public int lanType;
	
	///<summary>
	///最近登录ip
	///</summary>
	public string ip;
	
	///<summary>
	///媒体推广设备级别(已停用)
	///</summary>
	public string mediasource;
	
	public PlayerExtraInfoData()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "PlayerExtraInfoData";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		
		// The full form brackets the eight values between startReadObj and endReadObj; the simple
		// form reads the same eight without the bracket.
		int _numField=stream.startReadObj();
		
		idfv=stream.readUTF();
		
		deviceModel=stream.readUTF();
		
		adCampaign=stream.readUTF();
		
		advertiseId=stream.readUTF();
		
		// mediasource is read here, between advertiseId and firebaseToken, matching the writers;
		// moving it to its declaration position would shift every later field.
		mediasource=stream.readUTF();
		
		firebaseToken=stream.readUTF();
		
		lanType=stream.readInt();
		
		ip=stream.readUTF();
		
		stream.endReadObj(_numField);
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		
		int _numField=stream.startWriteObj();
		
		stream.writeUTF(idfv);
		
		stream.writeUTF(deviceModel);
		
		stream.writeUTF(adCampaign);
		
		stream.writeUTF(advertiseId);
		
		// Must stay in step with the readers, which also put mediasource before firebaseToken.
		stream.writeUTF(mediasource);
		
		stream.writeUTF(firebaseToken);
		
		stream.writeInt(lanType);
		
		stream.writeUTF(ip);
		
		stream.endWriteObj(_numField);
	}
	
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		
		
		idfv=stream.readUTF();
		
		deviceModel=stream.readUTF();
		
		adCampaign=stream.readUTF();
		
		advertiseId=stream.readUTF();
		
		mediasource=stream.readUTF();
		
		firebaseToken=stream.readUTF();
		
		lanType=stream.readInt();
		
		ip=stream.readUTF();
		
	}
	
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		
		
		stream.writeUTF(idfv);
		
		stream.writeUTF(deviceModel);
		
		stream.writeUTF(adCampaign);
		
		stream.writeUTF(advertiseId);
		
		stream.writeUTF(mediasource);
		
		stream.writeUTF(firebaseToken);
		
		stream.writeInt(lanType);
		
		stream.writeUTF(ip);
		
	}
	
	protected override void toShadowCopy(BaseData data)
	{
		if (!(data is PlayerExtraInfoData))
			return;
		
		PlayerExtraInfoData mata=(PlayerExtraInfoData)data;
		
		idfv=mata.idfv;
		
		deviceModel=mata.deviceModel;
		
		adCampaign=mata.adCampaign;
		
		advertiseId=mata.advertiseId;
		
		mediasource=mata.mediasource;
		
		firebaseToken=mata.firebaseToken;
		
		lanType=mata.lanType;
		
		ip=mata.ip;
		
	}
	
	protected override void toCopy(BaseData data)
	{
		if (!(data is PlayerExtraInfoData))
			return;
		
		PlayerExtraInfoData mata=(PlayerExtraInfoData)data;
		
		idfv=mata.idfv;
		
		deviceModel=mata.deviceModel;
		
		adCampaign=mata.adCampaign;
		
		advertiseId=mata.advertiseId;
		
		mediasource=mata.mediasource;
		
		firebaseToken=mata.firebaseToken;
		
		lanType=mata.lanType;
		
		ip=mata.ip;
		
	}
	
	protected override bool toDataEquals(BaseData data)
	{
		
		// No base comparison comes before this cast, so data must be a PlayerExtraInfoData; each
		// string compares by value with !=, and two nulls count as equal.
		PlayerExtraInfoData mata=(PlayerExtraInfoData)data;
		
		if(idfv!=mata.idfv)
			return false;
		
		if(deviceModel!=mata.deviceModel)
			return false;
		
		if(adCampaign!=mata.adCampaign)
			return false;
		
		if(advertiseId!=mata.advertiseId)
			return false;
		
		if(mediasource!=mata.mediasource)
			return false;
		
		if(firebaseToken!=mata.firebaseToken)
			return false;
		
		if(lanType!=mata.lanType)
			return false;
		
		if(ip!=mata.ip)
			return false;
		
		return true;
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		
		writer.writeTabs();
		writer.sb.Append("idfv");
		writer.sb.Append(':');
		// StringBuilder.Append of a null string appends nothing, so a null field prints as the
		// bare name and colon.
		writer.sb.Append(idfv);
		writer.writeEnter();
		;
		
		writer.writeTabs();
		writer.sb.Append("deviceModel");
		writer.sb.Append(':');
		writer.sb.Append(deviceModel);
		writer.writeEnter();
		;
		
		writer.writeTabs();
		writer.sb.Append("adCampaign");
		writer.sb.Append(':');
		writer.sb.Append(adCampaign);
		writer.writeEnter();
		;
		
		writer.writeTabs();
		writer.sb.Append("advertiseId");
		writer.sb.Append(':');
		writer.sb.Append(advertiseId);
		writer.writeEnter();
		;
		
		writer.writeTabs();
		writer.sb.Append("mediasource");
		writer.sb.Append(':');
		writer.sb.Append(mediasource);
		writer.writeEnter();
		;
		
		writer.writeTabs();
		writer.sb.Append("firebaseToken");
		writer.sb.Append(':');
		writer.sb.Append(firebaseToken);
		writer.writeEnter();
		;
		
		writer.writeTabs();
		writer.sb.Append("lanType");
		writer.sb.Append(':');
		writer.sb.Append(lanType);
		writer.writeEnter();
		;
		
		writer.writeTabs();
		writer.sb.Append("ip");
		writer.sb.Append(':');
		writer.sb.Append(ip);
		writer.writeEnter();
		;
	}
	
	/// <summary>
	/// Nothing is set here, so on a new instance the strings stay null until read or assigned.
	/// </summary>
	public override void initDefault()
	{
		
	}
	
	/** 释放 */
	protected override void toRelease(DataPool pool)
	{
		
		// Release resets each string to an empty string and lanType to zero.
		idfv="";
		
		deviceModel="";
		
		adCampaign="";
		
		advertiseId="";
		
		mediasource="";
		
		firebaseToken="";
		
		lanType=0;
		
		ip="";
		
	}
}
