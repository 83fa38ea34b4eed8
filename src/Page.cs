/*
 * Holds an atlas page's texture, packer and path-to-id map, plus a sprite with a use count.
 */
using System.Collections.Generic;
using UnityEngine;

//图集管理插件所需的类
public class Page
{
	public Texture2D texture;
	public int maxId;
	public RectanglePacker packer;
	public Dictionary<string, int> path2Id = new Dictionary<string, int>(32);

	public Page(Texture2D t, RectanglePacker p)
	{
		texture = t;
		packer = p;
	}

	/// <summary>
	/// path2Id becomes null, so the page cannot be reused afterwards.
	/// </summary>
	public void Destory()
	{
		texture = null;
		packer = null;
		path2Id.Clear();
		path2Id = null;
	}
}

//图集资源文件
public class SpriteAsset
{
	public Sprite sprite;
	public int useCount; //引用计数
}
