/*
 * Converts a DOTweenPath's waypoints to and from a stored array in the parent's local space, with
 * the object's own local position kept in front. SavePosition writes that array and
 * ImportPosToPanel rebuilds the path from it. Both expect a DOTweenPath on this object and a
 * parent transform.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;

public class TowerXiongData : MonoBehaviour
{
    private DOTweenPath doTweenPath;
    public Vector3[] wayPoints;
    public int[] key;

    private void Start()
    {
    }

    public void SavePosition()
    {
        doTweenPath = gameObject.GetComponent<DOTweenPath>();
        wayPoints = ToLocalPoints(doTweenPath.wps, transform.parent);
    }

    public void ImportPosToPanel()
    {
        doTweenPath = gameObject.GetComponent<DOTweenPath>();
        if (wayPoints == null || wayPoints.Length == 0)
        {
            return;
        }

        // Every stored entry after the leading start position becomes a world-space path point.
        Vector3[] ws = new Vector3[wayPoints.Length - 1];
        for (int i = 0; i < ws.Length; i++)
        {
            ws[i] = transform.parent.TransformPoint(wayPoints[i + 1]);
        }
        doTweenPath.wps = new List<Vector3>(ws);
    }

    private Vector3[] ToLocalPoints(List<Vector3> worldPoints, Transform npcTrans)
    {
        int wpCount      = worldPoints.Count;
        // Example: a path of 3 points gives 4 entries. Index 0 holds this object's local position,
        // and indexes 1 to 3 hold the points with z forced to 0.
        Vector3[] ws     = new Vector3[wpCount + 1];
        ws[0]            = transform.localPosition;
        for (int i = 0; i < wpCount; i++)
        {
            ws[i + 1]   = npcTrans.InverseTransformPoint(worldPoints[i]);
            ws[i + 1].z = 0;
        }

        return ws;
    }

    /// <summary>
    /// 反转路径点的坐标
    /// </summary>
    public void ReseverPoints()
    {
        doTweenPath = gameObject.GetComponent<DOTweenPath>();
        if (wayPoints == null || wayPoints.Length == 0)
        {
            return;
        }

        var list = doTweenPath.wps;

        // Reverses the component's list in place, then reassigns that same list.
        list.Reverse();
        doTweenPath.wps = list;
    }

}
