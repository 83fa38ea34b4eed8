/*
 * Holds the five tuning values for the dream camera effect, which CameraDreamView copies onto its
 * camera component.
 */
using UnityEngine;

public class CameraDreamEffectData : PostEffectData
{
    public float brightness = 1.12f;

    public float contrast = 1.69f;

    public float saturation = 0.9f;

    public float power = 0.58f;

    public Color color = new Color(1, 0.4f, 0.4f);

    public CameraDreamEffectData(GameObject cameraObj, bool isOpen)
        : base(cameraObj, isOpen)
    {

    }
}
