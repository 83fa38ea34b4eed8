using UnityEngine;

/// <summary>
/// 层级显示排序
/// 解决 多个abTesh重叠 导致聚焦特效 遮不住 的情况
/// sortingOrder 默认 0
/// </summary>

[ExecuteInEditMode]//让脚本在编辑模式下也执行
public class LayerSort : MonoBehaviour
{
    public int sortLayer = 0;
    /// <summary>
    /// Runs on every enable, in the editor too. Only a MeshRenderer on this object is changed.
    /// </summary>
    void OnEnable()
    {
        MeshRenderer render = GetComponent<MeshRenderer>();
        if (render != null)
        {
            render.sortingOrder = sortLayer;
        }
    }
}
