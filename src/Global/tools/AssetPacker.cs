/*
 * Keeps textures by name with a reference count and makes one sprite per name on first request,
 * centred, at 100 pixels per unit and with the stored border. AddTextureToPack and FreeRes must be
 * paired: a name added twice needs two frees before it is removed. A later add of a name already
 * held keeps the first texture and border.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 动态图集: 按名字收集贴图, 为每张贴图给出一个共用的精灵; 按引用计数释放
/// </summary>
public class AssetPacker
{
	/// <summary>
	/// 一张收入的贴图
	/// </summary>
	private class PackItem
	{
		public Texture2D texture;
		
		public Vector4 border;
		
		public Sprite sprite;
		
		/// <summary>
		/// 加入的次数(FreeRes减到0时移除)
		/// </summary>
		public int refCount;
	}
	
	private Dictionary<string,PackItem> _items=new Dictionary<string,PackItem>();
	
	/// <summary>
	/// 收入一张贴图(同名的已收入时只加引用)
	/// </summary>
	public void AddTextureToPack(string name,Texture2D texture,Vector4 border)
	{
		PackItem item;
		if(_items.TryGetValue(name,out item))
		{
			item.refCount++;
			return;
		}
		
		item=new PackItem();
		item.texture=texture;
		item.border=border;
		item.refCount=1;
		_items[name]=item;
	}
	
	/// <summary>
	/// 取收入贴图的精灵(同名共用一个), 没有收入时为null
	/// </summary>
	public Sprite GetSprite(string name)
	{
		PackItem item;
		if(!_items.TryGetValue(name,out item) || item.texture==null)
		{
			return null;
		}
		
		// The sprite is built on first request, so a name that is added but never asked for
		// creates no sprite.
		if(item.sprite==null)
		{
			Rect rect=new Rect(0,0,item.texture.width,item.texture.height);
			item.sprite=Sprite.Create(item.texture,rect,new Vector2(0.5f,0.5f),100f,0,SpriteMeshType.FullRect,item.border);
			item.sprite.name=name;
		}
		
		return item.sprite;
	}
	
	/// <summary>
	/// 释放一次引用, 引用为0时移除该贴图
	/// </summary>
	public void FreeRes(string name)
	{
		PackItem item;
		if(!_items.TryGetValue(name,out item))
		{
			return;
		}
		
		if(--item.refCount<=0)
		{
			_items.Remove(name);
		}
	}
	
	/// <summary>
	/// 清空所有收入的贴图
	/// </summary>
	public void Dispose()
	{
		_items.Clear();
	}
}
