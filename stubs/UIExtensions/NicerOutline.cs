// Stand-in for Unity UI Extensions (UnityEngine.UI.Extensions.NicerOutline): an outline mesh effect drawn in eight directions.
using System.Collections.Generic;

namespace UnityEngine.UI.Extensions
{
	/// <summary>Outlines a graphic with copies of its mesh shifted in eight directions, in the effect colour, under it.</summary>
	public class NicerOutline : BaseMeshEffect
	{
		[SerializeField] private Color m_EffectColor = new Color(0f, 0f, 0f, 0.5f);
		[SerializeField] private Vector2 m_EffectDistance = new Vector2(1f, -1f);
		[SerializeField] private bool m_UseGraphicAlpha = true;

		public Color effectColor
		{
			get { return m_EffectColor; }
			set
			{
				m_EffectColor = value;
				if (graphic != null) graphic.SetVerticesDirty();
			}
		}

		private void ApplyShadow(List<UIVertex> verts, Color32 color, int start, int end, float x, float y)
		{
			for (int i = start; i < end; i++)
			{
				UIVertex vt = verts[i];
				verts.Add(vt);
				Vector3 v = vt.position;
				v.x += x;
				v.y += y;
				vt.position = v;
				Color32 c = color;
				if (m_UseGraphicAlpha) c.a = (byte)(c.a * verts[i].color.a / 255);
				vt.color = c;
				verts[i] = vt;
			}
		}

		public override void ModifyMesh(VertexHelper vh)
		{
			if (!IsActive()) return;
			List<UIVertex> verts = new List<UIVertex>();
			vh.GetUIVertexStream(verts);
			float x = m_EffectDistance.x;
			float y = m_EffectDistance.y;
			int count = verts.Count;
			float[,] offsets = { { x, y }, { x, -y }, { -x, y }, { -x, -y }, { x, 0 }, { -x, 0 }, { 0, y }, { 0, -y } };
			for (int i = 0; i < offsets.GetLength(0); i++)
			{
				ApplyShadow(verts, effectColor, verts.Count - count, verts.Count, offsets[i, 0], offsets[i, 1]);
			}
			vh.Clear();
			vh.AddUIVertexTriangleStream(verts);
		}
	}
}
