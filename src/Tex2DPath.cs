/*
 * Holder pairing a texture with a sprite name and border.
 */
using UnityEngine;

//图片数据描述类
public class Tex2DPath
{
	public Texture2D t2d;
	public string spriteName;
	public Vector4 boder;
}
