/*
 * Decodes an auto-merge message for the party jewel merge: a function id and a checkerboard of int
 * rows. On execute it forwards both to hme.dinnerPartyMerge.OnAutoMerge. The board is a jagged
 * array, and the outer length and each row length are read from the stream, so rows may differ in
 * size. The text dump prints it as nested indexed blocks.
 */
using System;
using ShineEngine;

/// <summary>
/// 派对宝石合成自动合成
/// </summary>
public class DinnerPartyMergeRefreshCheckerboardDataResponse:HGameResponse
{
	/// <summary>
	/// 数据ID
	/// </summary>
	public const int dataID=15630;

	/// <summary>
	/// 功能id
	/// </summary>
	public int funcId;
	/// <summary>
	/// 棋盘数据(预算过的随机数据)
	/// </summary>
	public int[][] checkerboard;

	public DinnerPartyMergeRefreshCheckerboardDataResponse ()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "DinnerPartyMergeRefreshCheckerboardDataResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _sizeLen=stream.startReadObj();

		funcId=stream.readInt();

		int len=stream.readLen();
		// The outer array is reused only when it already exists with the same row count; otherwise
		// a new one is allocated. Either way every slot is overwritten below.
		if(checkerboard==null || checkerboard.Length!=len)
		{
			checkerboard=new int[len][];
		}
		
		int[][] checkerboard_2=checkerboard;
		
		int[] _e3;
		
		// Rows are filled by index from 0 upward, and each row has its own length prefix. For a
		// 2-row board with rows of 3 and 1 cells, the stream holds 2, then 3 and three ints, then
		// 1 and one int.
		for(int _i=0;_i<len;++_i)
		{
			
			int len2=stream.readLen();
			
			// Inner rows are always newly allocated, even when the outer array is reused.
			_e3=new int[len2];
			int[] v=_e3;
			
			for(int _i2=0;_i2<len2;++_i2)
			{
				int _e;
				
				_e=stream.readInt();
				
				v[_i2]=_e;
			}
			
			checkerboard_2[_i]=_e3;
		}

		stream.endReadObj(_sizeLen);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();
		writer.sb.Append("funcId");
		writer.sb.Append(':');
		writer.sb.Append(funcId);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("checkerboard");
		writer.sb.Append(':');
		writer.sb.Append("Array<int[]>");
		
		if(checkerboard!=null)
		{
			int[][] v=checkerboard;
			int len=v.Length;
			writer.sb.Append('(');
			writer.sb.Append(len);
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			for(int _i_=0;_i_<len;++_i_)
			{
				int[] v2=v[_i_];
				writer.writeTabs();
				writer.sb.Append(_i_);
				writer.sb.Append(':');
				writer.sb.Append("Array<int>");
				
				// A null row prints as Array<int>=null; rows built by toReadBytesFull are never
				// null.
				if(v2!=null)
				{
					int[] v3=v2;
					int len2=v3.Length;
					writer.sb.Append('(');
					writer.sb.Append(len2);
					writer.sb.Append(')');
					writer.writeEnter();
					writer.writeLeftBrace();
					
					for(int _i2_=0;_i2_<len2;++_i2_)
					{
						int v4=v3[_i2_];
						writer.writeTabs();
						writer.sb.Append(_i2_);
						writer.sb.Append(':');
						
						writer.sb.Append(v4);
						
						writer.writeEnter();
					}
					
					writer.writeRightBrace();
				}
				else
				{
					writer.sb.Append("=null");
				}
				
				writer.writeEnter();
			}
			
			writer.writeRightBrace();
		}
		else
		{
			writer.sb.Append("=null");
		}
		
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		this.funcId=0;
		this.checkerboard=null;
	}

	protected override void execute()
	{
		hme.dinnerPartyMerge.OnAutoMerge(funcId,checkerboard);
	}
}
