/*
 * A tip built from a prefab loaded by path. Init sets the offset and loads asynchronously, taking
 * the transform from the loaded object. Tick does nothing until that happens, and Clear unloads
 * the path.
 */
using UnityEngine;
using ShineEngine;

public class SceneCommonTipsData : SceneTipsData
{
    private string m_prefabPath = string.Empty;

    public void Init(string prefabPath, Vector2 offsetPosition)
    {
        worldOffsetPosition = offsetPosition;
        m_prefabPath = prefabPath;

        LoadControl.loadOne(prefabPath, delegate ()
        {
            object obj = LoadControl.getResource(m_prefabPath);
            if (null != obj)
            {
                GameObject prefab = (GameObject)obj;
                this.transform = prefab.transform;
            }
        });
    }

    public override bool Tick()
    {
        if (transform == null)
        {
            // Returns false so an unloaded tip stays live rather than being pooled.
            return false;
        }

        return base.Tick();
    }

    public override void Clear()
    {
        base.Clear();
        if (!string.IsNullOrEmpty(m_prefabPath))
        {
            LoadControl.unloadOne(m_prefabPath);
            // The path is blanked so a second Clear does not unload it again.
            m_prefabPath = string.Empty;
        }
    }
}
