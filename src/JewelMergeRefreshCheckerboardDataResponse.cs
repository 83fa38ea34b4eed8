/*
 * Decodes a function id and a jagged int grid, prints the grid as nested indented text for
 * debugging, and on execute hands both to hme.jewelMerge.OnAutoMerge. The grid arrives as a row
 * count followed, for each row, by that row's own length and its values. toRelease drops the grid
 * and zeroes the id so a pooled instance starts clean.
 */
using System;
using ShineEngine;

public class JewelMergeRefreshCheckerboardDataResponse : HGameResponse
{
	/** 数据类型ID */
	public const int dataID=15612;

	/** 功能ID */
	public int funcId;
	/** 棋盘 */
	public int[][] checkerboard;

	public JewelMergeRefreshCheckerboardDataResponse()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "JewelMergeRefreshCheckerboardDataResponse";
	}

	///<summary>
	///读取字节流(完整读取)
	///</summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _stream_pos = stream.startReadObj();
		funcId=stream.readInt();
		int len = stream.readLen();
		// The outer array is reused only when its length already matches the row count; otherwise
		// it is reallocated, so rows left over from a longer grid cannot remain.
		if(checkerboard==null || checkerboard.Length!=len)
		{
			checkerboard=new int[len][];
		}
		
		int[][] checkerboard_values=checkerboard;
		for(int i=0;i<len;++i)
		{
			int[] checkerboard_values1=null;
			// Every row is a new array sized by its own length prefix, so rows may differ in
			// width; for example, a row count of 2 with row lengths 3 and 4 reads 7 ints, row by
			// row.
			int len1=stream.readLen();
			checkerboard_values1=new int[len1];
			int[] checkerboard_values1_values=checkerboard_values1;
			for(int i1=0;i1<len1;++i1)
			{
				int v1;v1=stream.readInt();
				checkerboard_values1_values[i1]=v1;
			}
			checkerboard_values[i]=checkerboard_values1;
		}
		
		stream.endReadObj(_stream_pos);
	}

	///<summary>
	///写到数据流(完整版)
	///</summary>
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
		// Prints Array<int[]>(rows) and then each row as Array<int>(width) with indexed values; a
		// null row prints =null.
		writer.sb.Append("Array<int[]>");
		if(checkerboard!=null)
		{
			int[][] values=checkerboard;
			int len=checkerboard.Length;
			writer.sb.Append('(');
			writer.sb.Append(len);
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			for(int i=0;i<len;++i)
			{
				int[] values1=values[i];
				
				writer.writeTabs();
				writer.sb.Append(i);
				writer.sb.Append(':');
				writer.sb.Append("Array<int>");
				if(values1!=null)
				{
					int[] values1_values=values1;
					int len1=values1.Length;
					writer.sb.Append('(');
					writer.sb.Append(len1);
					writer.sb.Append(')');
					writer.writeEnter();
					writer.writeLeftBrace();
					for(int i1=0;i1<len1;++i1)
					{
						int v1=values1_values[i1];
						
						writer.writeTabs();
						writer.sb.Append(i1);
						writer.sb.Append(':');
						writer.sb.Append(v1);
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

	/** 构造后再释放 */
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		funcId=0;
		checkerboard=null;
	}

	/** 执行 */
	protected override void execute()
	{
		hme.jewelMerge.OnAutoMerge(funcId , checkerboard);
	}
}
