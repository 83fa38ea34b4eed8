/*
 * A ScriptableObject holding parallel keyframe arrays for position, rotation and scale. Clone
 * creates a fresh instance through CreateInstance and fills it with array copies from
 * Utility.CloneStructArray.
 */
using Framework.Tools;
using UnityEngine;

namespace TriPeaks
{
    public class AnimPath : ScriptableObject, ISelfClone<AnimPath>
    {
        // 是用一个数组记录关键帧来实现各个属性的动画（类似动画曲线）
        public Vector3[] PosArray;                             
        public Quaternion[] RotationArray;
        public Vector3[] ScaleArray;

        public AnimPath Clone()
        {
            // ScriptableObjects are created through CreateInstance rather than new.
            AnimPath animPath = CreateInstance<AnimPath>();
            animPath.PosArray = Utility.CloneStructArray(PosArray);
            animPath.RotationArray = Utility.CloneStructArray(RotationArray);
            animPath.ScaleArray = Utility.CloneStructArray(ScaleArray);
            return animPath;
        }
    }
}
