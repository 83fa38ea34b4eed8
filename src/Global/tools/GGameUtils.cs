using System;
using System.Globalization;
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Game helpers of the view and of number and name formatting: graying, parenting, layers,
/// curves, weighted picks, and the text forms of coins, currencies and player ids.
/// </summary>
public class GGameUtils
{
	/// <summary>
	/// Shader of the gray material
	/// </summary>
	private const string GrayShaderName="UI/Gray";

	/// <summary>
	/// The shared gray material (made on first use, dropped by clearMaterialCache)
	/// </summary>
	private static Material _grayMaterial;

	/// <summary>
	/// Folder under cardData/ of each level's card data, by level name (read at start from the shipped
	/// list, see loadCardDataDirs)
	/// </summary>
	private static SMap<string,string> _cardDataDirs=new SMap<string,string>();

	/// <summary>
	/// The gray material
	/// </summary>
	private static Material getGrayMaterial()
	{
		if(_grayMaterial==null)
		{
			_grayMaterial=new Material(Shader.Find(GrayShaderName));
			_grayMaterial.name="GrayMaterial";
		}

		return _grayMaterial;
	}

	/// <summary>
	/// Drops the cached gray material (on a scene change); the next gray makes a new one
	/// </summary>
	public static void clearMaterialCache()
	{
		_grayMaterial=null;
	}

	/// <summary>
	/// Grays every graphic of the object and its children, inactive ones included
	/// </summary>
	public static void turnGray(GameObject obj)
	{
		if(obj==null)
			return;

		Material gray=getGrayMaterial();

		foreach(Graphic graphic in obj.GetComponentsInChildren<Graphic>(true))
		{
			graphic.material=gray;
		}
	}

	/// <summary>
	/// Grays one image, then calls back (once the gray material is on)
	/// </summary>
	public static void turnGray(Image image,Action callback=null)
	{
		if(image!=null)
		{
			image.material=getGrayMaterial();
		}

		if(callback!=null)
			callback();
	}

	/// <summary>
	/// Grays a button's object; its caller replaces the click, so a gray button does no exchange
	/// </summary>
	public static void turnGrayFunction(GameObject obj)
	{
		turnGray(obj);
	}

	/// <summary>
	/// Takes the material (the gray one) off every graphic of the object and its children
	/// </summary>
	public static void removeMaterial(GameObject obj)
	{
		if(obj==null)
			return;

		foreach(Graphic graphic in obj.GetComponentsInChildren<Graphic>(true))
		{
			graphic.material=null;
		}
	}

	/// <summary>
	/// Takes the material (the gray one) off one image
	/// </summary>
	public static void removeMaterial(Image image)
	{
		if(image!=null)
		{
			image.material=null;
		}
	}

	/// <summary>
	/// Grays the object (isGray) or takes the gray off
	/// </summary>
	public static void SetGray(GameObject obj,bool isGray)
	{
		if(isGray)
		{
			turnGray(obj);
		}
		else
		{
			removeMaterial(obj);
		}
	}

	/// <summary>
	/// Grays an image (isGray) or takes the gray off; withChildren does the same to the graphics under it
	/// </summary>
	public static void setGrayImage(MaskableGraphic image,bool isGray,bool withChildren=false)
	{
		if(image==null)
			return;

		if(withChildren)
		{
			SetGray(image.gameObject,isGray);
		}
		else
		{
			image.material=isGray ? getGrayMaterial() : null;
		}
	}

	/// <summary>
	/// Grays a button or takes the gray off; a gray button is not clickable unless canClick says so
	/// </summary>
	public static void setGrayButton(UIButton button,bool isGray=true)
	{
		setGrayButton(button,isGray,!isGray);
	}

	/// <summary>
	/// Grays a button or takes the gray off, and sets whether it can be clicked
	/// </summary>
	public static void setGrayButton(UIButton button,bool isGray,bool canClick)
	{
		if(button==null || button.gameObject==null)
			return;

		button.setGrayButton(isGray,canClick);
	}

	/// <summary>
	/// Puts the child under the parent, keeping its local position, rotation and scale
	/// </summary>
	public static void setCusParent(Transform child,Transform parent)
	{
		if(child==null)
			return;

		child.SetParent(parent,false);
	}

	/// <summary>
	/// Puts the child under the parent; moveDefaultPos also resets its local position, rotation and scale
	/// </summary>
	public static void setCustomParent(Transform child,Transform parent,bool moveDefaultPos=true)
	{
		if(child==null)
			return;

		child.SetParent(parent,false);

		if(moveDefaultPos)
		{
			child.localPosition=Vector3.zero;
			child.localRotation=Quaternion.identity;
			child.localScale=Vector3.one;
		}
	}

	/// <summary>
	/// Puts the child under the parent at the given local position, rotation and scale
	/// </summary>
	public static void setCustomParent(Transform child,Transform parent,Vector3 localPosition,Quaternion localRotation,Vector3 localScale)
	{
		if(child==null)
			return;

		child.SetParent(parent,false);
		child.localPosition=localPosition;
		child.localRotation=localRotation;
		child.localScale=localScale;
	}

	/// <summary>
	/// Sets the layer of the object and (withChildren) of everything under it
	/// </summary>
	public static void SetLayer(GameObject obj,int layer,bool withChildren=true)
	{
		if(obj==null)
			return;

		obj.layer=layer;

		if(!withChildren)
			return;

		foreach(Transform child in obj.GetComponentsInChildren<Transform>(true))
		{
			child.gameObject.layer=layer;
		}
	}

	/// <summary>
	/// Moves a popup back inside its parent's rect where it sticks out on a side
	/// </summary>
	public static void adjustPosition(GameObject obj)
	{
		if(obj==null)
			return;

		RectTransform rect=obj.transform as RectTransform;
		RectTransform parent=obj.transform.parent as RectTransform;

		if(rect==null || parent==null)
			return;

		Rect area=parent.rect;
		Vector2 size=rect.rect.size;
		Vector3 pos=rect.localPosition;

		float left=pos.x-size.x*rect.pivot.x;
		float right=left+size.x;
		float bottom=pos.y-size.y*rect.pivot.y;
		float top=bottom+size.y;

		if(right>area.xMax)
			pos.x-=right-area.xMax;

		if(left<area.xMin)
			pos.x+=area.xMin-left;

		if(top>area.yMax)
			pos.y-=top-area.yMax;

		if(bottom<area.yMin)
			pos.y+=area.yMin-bottom;

		rect.localPosition=pos;
	}

	/// <summary>
	/// Changes the pivot, moving the rect so that it stays where it is on screen
	/// </summary>
	public static void ResetPivot(RectTransform rect,Vector2 pivot)
	{
		if(rect==null)
			return;

		Vector2 size=rect.rect.size;
		Vector2 delta=pivot-rect.pivot;
		Vector3 offset=new Vector3(delta.x*size.x*rect.localScale.x,delta.y*size.y*rect.localScale.y,0f);
		rect.pivot=pivot;
		rect.localPosition+=rect.localRotation*offset;
	}

	/// <summary>
	/// Points of the cubic Bezier curve from p0 to p3 (controls p1, p2): count segments, count+1 points
	/// </summary>
	public static Vector3[] cmakeCurve(Vector3 p0,Vector3 p1,Vector3 p2,Vector3 p3,int count)
	{
		if(count<1)
			count=1;

		Vector3[] re=new Vector3[count+1];

		for(int i=0;i<=count;i++)
		{
			re[i]=bezier(p0,p1,p2,p3,i/(float)count);
		}

		return re;
	}

	/// <summary>
	/// Points of the cubic Bezier curve from p0 to p3 (controls p1, p2) for a line: count points,
	/// both ends included
	/// </summary>
	public static Vector3[] cmakeCurve2(Vector3 p0,Vector3 p1,Vector3 p2,Vector3 p3,int count)
	{
		if(count<2)
			count=2;

		Vector3[] re=new Vector3[count];

		for(int i=0;i<count;i++)
		{
			re[i]=bezier(p0,p1,p2,p3,i/(float)(count-1));
		}

		return re;
	}

	/// <summary>
	/// The cubic Bezier point at t (0 to 1)
	/// </summary>
	private static Vector3 bezier(Vector3 p0,Vector3 p1,Vector3 p2,Vector3 p3,float t)
	{
		float u=1f-t;

		return p0*(u*u*u)+p1*(3f*u*u*t)+p2*(3f*u*t*t)+p3*(t*t*t);
	}

	/// <summary>
	/// A key picked at random with the weights (value) of the entries; -1 when no weight is above 0
	/// </summary>
	public static int randomKey(DIntData[] weights)
	{
		if(weights==null)
			return -1;

		int total=0;

		foreach(DIntData d in weights)
		{
			if(d!=null && d.value>0)
				total+=d.value;
		}

		if(total<=0)
			return -1;

		int r=MathUtils.randomInt(total);

		foreach(DIntData d in weights)
		{
			if(d==null || d.value<=0)
				continue;

			if(r<d.value)
				return d.key;

			r-=d.value;
		}

		return -1;
	}

	/// <summary>
	/// Whether the array holds the value
	/// </summary>
	public static bool contains(bool[] arr,bool value)
	{
		return arr!=null && Array.IndexOf(arr,value)>=0;
	}

	/// <summary>
	/// Whether the array holds the value
	/// </summary>
	public static bool ArrValExist(int[] arr,int value)
	{
		return arr!=null && Array.IndexOf(arr,value)>=0;
	}

	/// <summary>
	/// Whether the text starts with the prefix (false for a null text)
	/// </summary>
	public static bool WillStartsWith(string text,string prefix)
	{
		return text!=null && prefix!=null && text.StartsWith(prefix,StringComparison.Ordinal);
	}

	/// <summary>
	/// Copies of the items (changing the copies leaves the originals alone)
	/// </summary>
	public static SList<ItemData> deepClone(SList<ItemData> list)
	{
		if(list==null)
			return null;

		SList<ItemData> re=new SList<ItemData>(list.size());

		for(int i=0,len=list.size();i<len;i++)
		{
			ItemData item=list.get(i);
			re.add(item!=null ? (ItemData)item.clone() : null);
		}

		return re;
	}

	/// <summary>
	/// Rounds half away from zero (4.5 to 5, -4.5 to -5), as done by hand, not to the even number
	/// </summary>
	public static double ChinaRound(double value,int digits=0)
	{
		return Math.Round(value,digits,MidpointRounding.AwayFromZero);
	}

	/// <summary>
	/// Whole number with thousands separators, 1234567 to "1,234,567"
	/// </summary>
	public static string ToCurrency(long num)
	{
		return num.ToString("#,0",CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// A coin count: as it is up to maxLength digits, else shortened with K, M or B and one decimal
	/// (12345 with 4 digits gives "12.3K")
	/// </summary>
	public static string FormatCoinShow(long num,int maxLength=4)
	{
		long abs=Math.Abs(num);

		if(abs.ToString(CultureInfo.InvariantCulture).Length<=maxLength)
			return num.ToString(CultureInfo.InvariantCulture);

		double value;
		string unit;

		if(abs>=1000000000L)
		{
			value=num/1000000000.0;
			unit="B";
		}
		else if(abs>=1000000L)
		{
			value=num/1000000.0;
			unit="M";
		}
		else
		{
			value=num/1000.0;
			unit="K";
		}

		return (Math.Truncate(value*10)/10).ToString("0.#",CultureInfo.InvariantCulture)+unit;
	}

	/// <summary>
	/// A dollar amount of the excavate activity, given in hundredths (cents) as its reward lists show it: 250 is "$2.5"
	/// </summary>
	public static string FormatExcavateUSD(long num)
	{
		return "$"+(num/100f).ToString(CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// The id a player sees for a player (or community) id
	/// </summary>
	public static string getPlayerGameID(long playerID)
	{
		return playerID.ToString(CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// The player (or community) id of an id as a player sees it; throws on text that is no number
	/// </summary>
	public static long getPlayerId(string gameID)
	{
		return long.Parse(gameID.Trim(),CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// A player name shortened to 10 characters with "..." for the name boxes
	/// </summary>
	public static string SubName(string name)
	{
		return cutName(name,10);
	}

	/// <summary>
	/// A player name shortened to 12 characters with "..." for the rank items
	/// </summary>
	public static string RankPlayerItemName(string name)
	{
		return cutName(name,12);
	}

	/// <summary>
	/// The name cut to max characters with "..."
	/// </summary>
	private static string cutName(string name,int max)
	{
		if(string.IsNullOrEmpty(name))
			return "";

		if(name.Length<=max)
			return name;

		return name.Substring(0,max)+"...";
	}

	/// <summary>
	/// A colour of "#RRGGBB" or "#RRGGBBAA" (the # may be left out); white for text that is no colour
	/// </summary>
	public static Color HexToColor(string hex)
	{
		if(string.IsNullOrEmpty(hex))
			return Color.white;

		hex=hex.Trim();

		if(hex.StartsWith("#"))
			hex=hex.Substring(1);

		if(hex.Length!=6 && hex.Length!=8)
			return Color.white;

		uint v;

		if(!uint.TryParse(hex,NumberStyles.HexNumber,CultureInfo.InvariantCulture,out v))
			return Color.white;

		if(hex.Length==6)
			v=(v<<8)|0xFF;

		return new Color(((v>>24)&0xFF)/255f,((v>>16)&0xFF)/255f,((v>>8)&0xFF)/255f,(v&0xFF)/255f);
	}

	/// <summary>
	/// A UTC timestamp in seconds (as text) moved to Pacific standard time (8 hours earlier)
	/// </summary>
	public static long UtcToPst(string utcSeconds)
	{
		long utc;

		if(!long.TryParse(utcSeconds,NumberStyles.Integer,CultureInfo.InvariantCulture,out utc))
			return 0L;

		return utc-8L*3600L;
	}

	/// <summary>
	/// Whether the day saved under the key is today; if not, today is saved under it
	/// </summary>
	public static bool IsSameDay(string key)
	{
		long now=DateControl.getTimeMillis();
		long last=HGameC.playerSave.getStringLong(key);

		if(last>0 && TimeUtils.isSameDay(last,now))
			return true;

		HGameC.playerSave.setStringLong(key,now);
		return false;
	}

	/// <summary>
	/// A name for a new player: "Player" and six random digits
	/// </summary>
	public static string RandName()
	{
		return "Player"+MathUtils.randomRange(100000,1000000).ToString(CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Whether the player's account is bound to a sign-in platform (Facebook, Apple or Google), not a
	/// visitor account: the settings show such an account as connected
	/// </summary>
	public static bool PlatformIsPriority()
	{
		string platform=HGameC.player.role.getPartData().platform;
		return platform=="facebook" || platform=="apple" || platform=="google";
	}

	/// <summary>
	/// Sets the card data folders from the lines of the shipped list: a level name and its folder under
	/// cardData/ per line, split by white space; empty lines and lines starting with '#' are skipped
	/// </summary>
	public static void loadCardDataDirs(string[] lines)
	{
		_cardDataDirs.clear();

		foreach(string line in lines)
		{
			string text=line.Trim();

			if(text.Length==0 || text[0]=='#')
				continue;

			string[] parts=text.Split((char[])null,StringSplitOptions.RemoveEmptyEntries);

			if(parts.Length>=2)
				_cardDataDirs.put(parts[0],parts[1]);
		}
	}

	/// <summary>
	/// The folder under cardData/ that holds the card data of the level with that name (empty when the
	/// list does not name the level)
	/// </summary>
	public static string GetCardNewDir(string levelName)
	{
		string dir=levelName!=null ? _cardDataDirs.get(levelName) : null;
		return dir ?? "";
	}
}
