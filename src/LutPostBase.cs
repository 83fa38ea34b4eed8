/*
 * Remaps the camera image through a lookup texture bound as _LutTex on mat, and copies the image
 * unchanged when no material is set.
 */
using UnityEngine;

//色彩查找贴图
[ExecuteInEditMode]
public class LutPostBase : MonoBehaviour
{
    public Material mat;
    public Texture lutTex;
    protected void OnRenderImage(RenderTexture source, RenderTexture destination)
    {
        if (mat == null)
        {
            Graphics.Blit(source, destination);
            return;
        }
        mat.SetTexture("_LutTex", lutTex);
        Graphics.Blit(source, destination, mat);
    }
}
