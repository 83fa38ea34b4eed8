/*
 * Holds sprite settings and, when destroyed, drops any sprite callbacks still waiting under pack
 * name plus sprite name.
 */
using UnityEngine;

public class SpriteRenderLoader : MonoBehaviour
{
    public string spritePackName;
    public string spriteName;
    public int roomId;
    public int orderLayer; //渲染层级

    public SpriteDrawMode drawMode;

    //裁剪大小
    public Vector2 tileSize = Vector2.zero;

    void Start()
    {
    }

    void OnDestroy()
    {
        BuildLoadManager.Instance.DestorySprite(spritePackName+spriteName);
    }
}
