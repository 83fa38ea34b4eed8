/*
 * Old-movie settings copied by OldMovieView onto the component. Their defaults, such as 0.5 effect
 * amount, replace the component's own defaults.
 */
using UnityEngine;

public class OldMovieEffectData : PostEffectData
{
    public Color sepiaColor = Color.white;
    public float effectAmount = 0.5f;
    public float vignetteAmount = 0.5f;
    public float contrast = 0.5f;
    public float scratchesXSpeed = 10f;
    public float scratchesYSpeed = 10f;
    public float dustXSpeed = 10f;
    public float dustYSpeed = 10f;

    public OldMovieEffectData(GameObject cameraObj, bool isOpen) 
        : base(cameraObj, isOpen)
    {

    }
}
