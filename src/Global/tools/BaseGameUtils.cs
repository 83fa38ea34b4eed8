using ShineEngine;

/// <summary>
/// Base game helpers.
/// </summary>
public class BaseGameUtils
{
	/// <summary>
	/// Folder of the UI model prefabs
	/// </summary>
	private const string UIModelFolder="prefabs/ui/";

	/// <summary>
	/// Puts the resource of a UI's model prefab first in the list (the UI builds its model from the
	/// list's first resource): prefabs/ui/[packageName/]uiName.prefab, the package being the folder (the
	/// bundle) of the prefab. Every caller passes its UI config's makeType and the flags false and true,
	/// which this form of the model, a prefab loaded by name, does not depend on.
	/// </summary>
	public static void getUIModelResources(IntList list,string uiName,string packageName,int makeType,bool isSub=false,bool isModel=true)
	{
		if(list==null || string.IsNullOrEmpty(uiName))
			return;

		string path=UIModelFolder+(string.IsNullOrEmpty(packageName) ? "" : packageName+"/")+uiName+".prefab";
		int id=LoadControl.getResourceIDByName(path,true);

		if(list.contains(id))
			return;

		list.insert(0,id);
	}

	/// <summary>
	/// Whether the player id is a community robot (the community's NPC member): robot ids are below 10,
	/// the rule the community gift list uses to leave the robot out
	/// </summary>
	public static bool isRobot(long playerID)
	{
		return playerID<10;
	}

	/// <summary>
	/// A new list of count elements of the list picked at random, each at most once (all of them, in
	/// random order, when count is not below the list's size)
	/// </summary>
	public static SList<T> randomDataList<T>(SList<T> list,int count)
	{
		SList<T> re=new SList<T>();

		if(list==null || count<=0)
			return re;

		SList<T> pool=new SList<T>(list.size());

		for(int i=0,len=list.size();i<len;i++)
		{
			pool.add(list.get(i));
		}

		while(pool.size()>0 && re.size()<count)
		{
			int index=MathUtils.randomInt(pool.size());
			re.add(pool.get(index));
			pool.remove(index);
		}

		return re;
	}
}
