/*
 * Each frame, fills the line renderer with the point array that GGameUtils.cmakeCurve2 builds from
 * the four point objects' current positions, so moving any point reshapes the drawn line.
 */
using UnityEngine;

public class BezierPointsPath: MonoBehaviour {
    public LineRenderer LineRenderer;
    public GameObject Point1;
    public GameObject Point2;
    public GameObject Point3;
    public GameObject Point4;
    // 曲线绘制系统
    private GameObject olympicMovePath;

    void Update () {
        Vector3[] vector3s=GGameUtils.cmakeCurve2(Point1.transform.position,Point2.transform.position,Point3.transform.position,Point4.transform.position,60);
        // The count is set first so the renderer holds exactly as many points as the array
        // supplies.
        LineRenderer.positionCount = vector3s.Length;
        LineRenderer.SetPositions(vector3s);
    }
}
