/// <summary>
/// 按等级分段取值([最低等级,值]对,取不超过等级的最后一段)
/// </summary>
public class LevelSectionUtils
{
	/// <summary>
	/// 取等级所在段的值(没有满足的段返回-1)
	/// </summary>
	public static int getValue(int[][] sections,int level)
	{
		int re=-1;

		if(sections==null)
			return re;

		for(int i=0;i<sections.Length;++i)
		{
			int[] arr=sections[i];

			// The last qualifying row in array order wins: [[1,10],[5,20]] at level 7 gives 20,
			// and level 0 gives -1.
			if(arr.Length>=2 && arr[0]<=level)
				re=arr[1];
		}

		return re;
	}
}
