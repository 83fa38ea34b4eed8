/*
 * Pushes every triangle of a UI Graphic outward by outlineWidth and stretches its UVs to match, so
 * the material can draw past the original edge. Awake makes sure the canvas carries the TexCoord1
 * and TexCoord2 channels. ModifyMesh fills those channels with each triangle's original UV bounds.
 * The Refresh methods push width, speed or colour into the graphic's material. Where the geometry
 * changes, they mark the vertices dirty so that ModifyMesh runs again.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class NoCardOutline : BaseMeshEffect
{
    public float outlineWidth = 10;
    public float scaleSpeed = 5;
    /// <summary>
    /// A static list shared by all instances is overwritten on every ModifyMesh. Its contents are
    /// meaningful only during that call.
    /// </summary>
    static readonly List<UIVertex> VertexList = new List<UIVertex>();

    protected override void Awake()
    {
        base.Awake();

        // Without a canvas yet, both the channel setup and the initial Refresh are skipped.
        if (graphic.canvas == null)
        {
            return;
        }
        // Both checks test this one snapshot. The OR keeps any channels already enabled. Without
        // these channels the canvas would not pass uv1 and uv2 to the shader.
        var shaderChannels = graphic.canvas.additionalShaderChannels;
        var channel = AdditionalCanvasShaderChannels.TexCoord1;
        if ((shaderChannels & channel) != channel)
        {
            graphic.canvas.additionalShaderChannels |= channel;
        }

        channel = AdditionalCanvasShaderChannels.TexCoord2;
        if ((shaderChannels & channel) != channel)
        {
            graphic.canvas.additionalShaderChannels |= channel;
        }
        Refresh();
    }

    /// <summary>
    /// This overload sets only the width. _ScaleSpeed keeps whatever the material already holds.
    /// </summary>
    void Refresh()
    {
        graphic.material.SetFloat("_OutlineWidth", outlineWidth);
        graphic.SetVerticesDirty();
    }

    public void Refresh(float width, float speed)
    {
        outlineWidth = width;
        scaleSpeed = speed;
        graphic.material.SetFloat("_OutlineWidth", outlineWidth);
        graphic.material.SetFloat("_ScaleSpeed",scaleSpeed);
        graphic.SetVerticesDirty();
    }

    /// <summary>
    /// Only a material property changes here, so no mesh rebuild is requested.
    /// </summary>
    public void RefreshColor(Color color)
    {
        graphic.material.SetColor("_Outline",color);
    }


    public override void ModifyMesh(VertexHelper vh)
    {
        // The stream is a plain triangle list with three vertices per triangle. That is why
        // processing steps by 3 and the mesh is rebuilt with AddUIVertexTriangleStream.
        vh.GetUIVertexStream(VertexList);
        ProcessVertices();
        vh.Clear();
        vh.AddUIVertexTriangleStream(VertexList);
    }


    void ProcessVertices()
    {
        // The bound Count-3 with <= visits whole triangles only. Fewer than 3 vertices gives a
        // negative bound and no iterations. Each triangle is expanded on its own.
        for (int i = 0, count = VertexList.Count - 3; i <= count; i += 3)
        {
            var v1 = VertexList[i];
            var v2 = VertexList[i + 1];
            var v3 = VertexList[i + 2];

            var minX = Min(v1.position.x, v2.position.x, v3.position.x);
            var minY = Min(v1.position.y, v2.position.y, v3.position.y);
            var maxX = Max(v1.position.x, v2.position.x, v3.position.x);
            var maxY = Max(v1.position.y, v2.position.y, v3.position.y);

            // This is the centre of the triangle's bounding box. For example,
            // (0,0),(100,0),(100,50) gives (50,25).
            var posCenter = new Vector2(minX + maxX, minY + maxY)*0.5f;
            Vector2 pTriangleX, pTriangleY, pUVX, pUVY;
            Vector2 pos1 = v1.position;
            Vector2 pos2 = v2.position;
            Vector2 pos3 = v3.position;
            // Picks the edge more aligned with the x axis as the X edge, with its UV delta. For
            // (0,0)->(0,50)->(100,50), the first edge scores 0 and the second 1, so the else
            // branch takes pos3-pos2 as X.
            if (Mathf.Abs(Vector2.Dot((pos2 - pos1).normalized, Vector2.right)) >
                Mathf.Abs(Vector2.Dot((pos3 - pos2).normalized, Vector2.right)))
            {
                pTriangleX = pos2 - pos1;
                pTriangleY = pos3 - pos2;
                pUVX = v2.uv0 - v1.uv0;
                pUVY = v3.uv0 - v2.uv0;
            }
            else
            {
                pTriangleX = pos3 - pos2;
                pTriangleY = pos2 - pos1;
                pUVX = v3.uv0 - v2.uv0;
                pUVY = v2.uv0 - v1.uv0;
            }

            // The triangle's unexpanded UV rectangle is packed as min.xy and max.xy for uv1 and
            // uv2.
            var minUV = Min(v1.uv0, v2.uv0, v3.uv0);
            var maxUV = Max(v1.uv0, v2.uv0, v3.uv0);
            var uvOrigin = new Vector4(minUV.x, minUV.y, maxUV.x, maxUV.y);

            v1 = SetNewPosAndUV(v1, outlineWidth, posCenter, pTriangleX, pTriangleY, pUVX, pUVY, uvOrigin);
            v2 = SetNewPosAndUV(v2, outlineWidth, posCenter, pTriangleX, pTriangleY, pUVX, pUVY, uvOrigin);
            v3 = SetNewPosAndUV(v3, outlineWidth, posCenter, pTriangleX, pTriangleY, pUVX, pUVY, uvOrigin);

            VertexList[i] = v1;
            VertexList[i + 1] = v2;
            VertexList[i + 2] = v3;
        }
    }


    /// <summary>
    /// Moves the vertex outLineWidth away from the centre on each axis. It shifts the UV by
    /// UV-per-unit along each edge times that offset. For example, edge X=(100,0), UV delta (1,0),
    /// width 10, vertex right of centre: uv gains (0.1,0).
    /// </summary>
    static UIVertex SetNewPosAndUV(UIVertex pVertex, float pOutLineWidth, Vector2 pPosCenter, Vector2 pTriangleX,
        Vector2 pTriangleY, Vector2 pUVX, Vector2 pUVY, Vector4 pUVOrigin)
    {
        var pos = pVertex.position;
        // A coordinate exactly on the centre counts as the lower side and moves negative.
        var xDir = pos.x > pPosCenter.x ? pOutLineWidth : -pOutLineWidth;
        var yDir = pos.y > pPosCenter.y ? pOutLineWidth : -pOutLineWidth;
        pos.x += xDir;
        pos.y += yDir;
        pVertex.position = pos;

        Vector2 uv0 = pVertex.uv0;
        uv0 += pUVX / pTriangleX.magnitude * xDir *
               (Vector2.Dot(pTriangleX, Vector2.right) > 0 ? 1 : -1);
        uv0 += pUVY / pTriangleY.magnitude * yDir *
               (Vector2.Dot(pTriangleY, Vector2.up) > 0 ? 1 : -1);
        pVertex.uv0 = uv0;
        // The min corner of the original UV rect goes in uv1 and the max corner in uv2.
        pVertex.uv1 = new Vector2(pUVOrigin.x,pUVOrigin.y);
        pVertex.uv2 = new Vector2(pUVOrigin.z, pUVOrigin.w);
        return pVertex;
    }

    static float Min(float pA, float pB, float pC)
    {
        return Mathf.Min(Mathf.Min(pA, pB), pC);
    }

    static float Max(float pA, float pB, float pC)
    {
        return Mathf.Max(Mathf.Max(pA, pB), pC);
    }

    static Vector2 Min(Vector2 pA, Vector2 pB, Vector2 pC)
    {
        return new Vector2(Min(pA.x, pB.x, pC.x), Min(pA.y, pB.y, pC.y));
    }

    static Vector2 Max(Vector2 pA, Vector2 pB, Vector2 pC)
    {
        return new Vector2(Max(pA.x, pB.x, pC.x), Max(pA.y, pB.y, pC.y));
    }
}
