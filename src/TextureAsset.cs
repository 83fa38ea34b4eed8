/*
 * Serializable record of a texture region's position, size, name and boder.
 */
using System;
using UnityEngine;

[Serializable]
public class TextureAsset
{
    public int x;
    public int y;
    public int width;
    public int height;
    public string name;
    public Vector4 boder;
}
