/*
 * Asset holding position, rotation and scale sequences for a path.
 */
using UnityEngine;

namespace TriPeaks.Card.Node
{
    public class PathData : ScriptableObject
    {
        public Vector3[] PosPath;

        public Quaternion[] RotationPath;

        public Vector3[] ScalePath;
    }
}
