/*
 * Default mask and overlay color values that MemoryView copies onto a MemoryPostEffect.
 */
using UnityEngine;

public class MemoryEffectData : PostEffectData
{
    public Color _SepiaColor = new Color(0.7f, 0.7f, 0.7f, 1f);
    public float _MaskX = 0.1f;
    public float _MaskY = 0.1f;

    public MemoryEffectData(GameObject cameraObj, bool isOpen) : base(cameraObj, isOpen)
    {

    }
}
