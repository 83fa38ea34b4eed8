using System;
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
	/// The sensitive words, lower case (read at start from the shipped word list, see loadSensitiveWords)
	/// </summary>
	private static SList<string> _sensitiveWords=new SList<string>();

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

	/// <summary>
	/// Sets the sensitive words from the lines of the word list: one word per line, matched without
	/// regard to case anywhere in a text; empty lines and lines starting with '#' are skipped
	/// </summary>
	public static void loadSensitiveWords(string[] lines)
	{
		_sensitiveWords.clear();

		foreach(string line in lines)
		{
			string word=line.Trim();

			if(word.Length==0 || word[0]=='#')
				continue;

			_sensitiveWords.add(word.ToLowerInvariant());
		}
	}

	/// <summary>
	/// Whether the text holds any sensitive word
	/// </summary>
	public static bool hasSensitiveWord(string text)
	{
		if(string.IsNullOrEmpty(text))
			return false;

		string lower=text.ToLowerInvariant();

		for(int i=0,len=_sensitiveWords.size();i<len;++i)
		{
			if(lower.IndexOf(_sensitiveWords.get(i),StringComparison.Ordinal)>=0)
				return true;
		}

		return false;
	}

	/// <summary>
	/// The text with every character of each sensitive word in it replaced by '*'
	/// </summary>
	public static string replaceSensitiveWord(string text)
	{
		if(string.IsNullOrEmpty(text))
			return text;

		string lower=text.ToLowerInvariant();
		char[] chars=text.ToCharArray();

		for(int i=0,len=_sensitiveWords.size();i<len;++i)
		{
			string word=_sensitiveWords.get(i);
			int index=lower.IndexOf(word,StringComparison.Ordinal);

			while(index>=0)
			{
				for(int j=0;j<word.Length;++j)
				{
					chars[index+j]='*';
				}

				index=lower.IndexOf(word,index+1,StringComparison.Ordinal);
			}
		}

		return new string(chars);
	}
}
