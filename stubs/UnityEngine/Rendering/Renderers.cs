// Stand-in for the Unity engine: renderers, meshes and lights; they keep materials, sprites and settings (nothing is drawn).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Bounds
	{
		private Vector3 m_Center;
		private Vector3 m_Extents;

		public Bounds(Vector3 center, Vector3 size)
		{
			m_Center = center;
			m_Extents = size * 0.5f;
		}

		public Vector3 min { get { return m_Center - m_Extents; } }
		public Vector3 max { get { return m_Center + m_Extents; } }

		public bool Intersects(Bounds bounds)
		{
			Vector3 aMin = min, aMax = max, bMin = bounds.min, bMax = bounds.max;
			return aMin.x <= bMax.x && aMax.x >= bMin.x && aMin.y <= bMax.y && aMax.y >= bMin.y && aMin.z <= bMax.z && aMax.z >= bMin.z;
		}

		public void Encapsulate(Vector3 point)
		{
			Vector3 lo = Vector3.Min(min, point), hi = Vector3.Max(max, point);
			m_Center = (lo + hi) * 0.5f;
			m_Extents = (hi - lo) * 0.5f;
		}
	}

	/// <summary>Holds the materials and sorting of a renderer. Reading material gives the renderer its own copy of the shared one, as in Unity.</summary>
	public class Renderer : Component
	{
		[SerializeField] private Material[] m_Materials = new Material[0];
		[NonSerialized] private bool m_Instanced;
		[NonSerialized] private readonly MaterialPropertyBlock m_Block = new MaterialPropertyBlock();

		public int sortingOrder { get; set; }

		public Material sharedMaterial
		{
			get { return m_Materials.Length > 0 ? m_Materials[0] : null; }
			set
			{
				if (m_Materials.Length == 0) m_Materials = new Material[1];
				m_Materials[0] = value;
				m_Instanced = false;
			}
		}

		public Material[] sharedMaterials
		{
			get { return (Material[])m_Materials.Clone(); }
			set
			{
				m_Materials = (Material[])(value ?? new Material[0]).Clone();
				m_Instanced = false;
			}
		}

		private void instantiateMaterials()
		{
			if (m_Instanced) return;
			for (int i = 0; i < m_Materials.Length; i++)
			{
				if (m_Materials[i] != null)
				{
					Material copy = new Material(m_Materials[i]);
					copy.name = m_Materials[i].name + " (Instance)";
					m_Materials[i] = copy;
				}
			}
			m_Instanced = true;
		}

		public Material material
		{
			get
			{
				instantiateMaterials();
				return m_Materials.Length > 0 ? m_Materials[0] : null;
			}
			set
			{
				sharedMaterial = value;
				m_Instanced = true;
			}
		}

		/// <summary>Copies this renderer's own values, laid over its shared materials, into properties.</summary>
		public void GetPropertyBlock(MaterialPropertyBlock properties) { properties.copyFrom(m_Block); }
		public void SetPropertyBlock(MaterialPropertyBlock properties) { m_Block.copyFrom(properties); }

		public Material[] materials
		{
			get
			{
				instantiateMaterials();
				return (Material[])m_Materials.Clone();
			}
			set
			{
				sharedMaterials = value;
				m_Instanced = true;
			}
		}
	}

	/// <summary>Shader values one renderer lays over its shared materials, leaving them unchanged.</summary>
	public sealed class MaterialPropertyBlock
	{
		/// <summary>
		/// Holds only floats and has no getters or Clear. Unity's MaterialPropertyBlock also stores
		/// colors, vectors, matrices and textures, and can read them back.
		/// </summary>
		private readonly Dictionary<string, float> m_Floats = new Dictionary<string, float>();

		public void SetFloat(string name, float value) { m_Floats[name] = value; }

		internal void copyFrom(MaterialPropertyBlock other)
		{
			m_Floats.Clear();
			foreach (var pair in other.m_Floats) m_Floats[pair.Key] = pair.Value;
		}
	}

	public enum SpriteDrawMode
	{
		Simple = 0,
		Sliced = 1,
		Tiled = 2
	}

	public sealed class SpriteRenderer : Renderer
	{
		[SerializeField] private Sprite m_Sprite;
		[SerializeField] private Color m_Color = Color.white;
		[SerializeField] private Vector2 m_Size;

		public Sprite sprite
		{
			get { return m_Sprite; }
			set
			{
				m_Sprite = value;
				if (value != null && drawMode == SpriteDrawMode.Simple) m_Size = value.rect.size / value.pixelsPerUnit;
			}
		}

		public Color color { get { return m_Color; } set { m_Color = value; } }
		public SpriteDrawMode drawMode { get; set; }

		/// <summary>Size in world units: the sprite's size for Simple mode, as set for Sliced and Tiled.</summary>
		public Vector2 size { get { return m_Size; } set { m_Size = value; } }
	}

	public class Mesh : Object
	{
		private Vector3[] m_Vertices = new Vector3[0];
		private Vector3[] m_Normals = new Vector3[0];
		private List<int[]> m_SubMeshes = new List<int[]> { new int[0] };
		private Vector2[] m_UV = new Vector2[0];
		private readonly Dictionary<int, List<Vector3>> m_ExtraUVs = new Dictionary<int, List<Vector3>>();
		private Color[] m_Colors = new Color[0];

		private int[] m_Triangles
		{
			get
			{
				List<int> all = new List<int>();
				foreach (int[] sub in m_SubMeshes) all.AddRange(sub);
				return all.ToArray();
			}
			set
			{
				m_SubMeshes = new List<int[]> { value };
			}
		}

		/// <summary>Number of submeshes; raising it adds empty ones, lowering it drops the last ones.</summary>
		public int subMeshCount
		{
			get { return m_SubMeshes.Count; }
			set
			{
				while (m_SubMeshes.Count < value) m_SubMeshes.Add(new int[0]);
				if (value >= 1 && m_SubMeshes.Count > value) m_SubMeshes.RemoveRange(value, m_SubMeshes.Count - value);
			}
		}

		public void SetTriangles(int[] triangles, int submesh)
		{
			// Indices are not checked against the vertex count here. Unity reports an error when
			// triangles reference vertices the mesh does not have.
			if (submesh < 0 || submesh >= m_SubMeshes.Count) throw new ArgumentOutOfRangeException("submesh");
			m_SubMeshes[submesh] = (int[])triangles.Clone();
		}

		public Vector3[] normals { get { return (Vector3[])m_Normals.Clone(); } set { m_Normals = (Vector3[])(value ?? new Vector3[0]).Clone(); } }

		/// <summary>Texture coordinates of a channel (0 is uv, 3 is uv4).</summary>
		public void SetUVs(int channel, List<Vector3> uvs)
		{
			if (channel == 0)
			{
				Vector2[] u = new Vector2[uvs.Count];
				for (int i = 0; i < u.Length; i++) u[i] = uvs[i];
				m_UV = u;
				return;
			}
			m_ExtraUVs[channel] = new List<Vector3>(uvs);
		}

		public Vector2[] uv4
		{
			get
			{
				List<Vector3> l;
				if (!m_ExtraUVs.TryGetValue(3, out l)) return new Vector2[0];
				Vector2[] r = new Vector2[l.Count];
				for (int i = 0; i < r.Length; i++) r[i] = l[i];
				return r;
			}
			set
			{
				List<Vector3> l = new List<Vector3>();
				foreach (Vector2 v in value ?? new Vector2[0]) l.Add(v);
				m_ExtraUVs[3] = l;
			}
		}

		public Mesh()
		{
		}

		public Vector3[] vertices { get { return (Vector3[])m_Vertices.Clone(); } set { m_Vertices = (Vector3[])(value ?? new Vector3[0]).Clone(); } }
		public int[] triangles { get { return (int[])m_Triangles.Clone(); } set { m_Triangles = (int[])(value ?? new int[0]).Clone(); } }
		public int vertexCount { get { return m_Vertices.Length; } }

		/// <summary>Joins the meshes (vertices moved by each instance's matrix when useMatrices) into this one.</summary>
		public void CombineMeshes(CombineInstance[] combine, bool mergeSubMeshes, bool useMatrices)
		{
			List<Vector3> verts = new List<Vector3>();
			List<int> tris = new List<int>();
			List<Vector2> uvs = new List<Vector2>();
			List<Color> colors = new List<Color>();
			// Both mergeSubMeshes and each instance's subMeshIndex are ignored, and normals are
			// not combined. Every triangle of every submesh ends up in one submesh. Unity takes
			// only the chosen submesh of each instance, and with mergeSubMeshes false it keeps one
			// submesh per instance.
			foreach (CombineInstance ci in combine)
			{
				if (ci.mesh == null) continue;
				int offset = verts.Count;
				foreach (Vector3 v in ci.mesh.m_Vertices) verts.Add(useMatrices ? ci.transform.MultiplyPoint3x4(v) : v);
				foreach (int t in ci.mesh.m_Triangles) tris.Add(t + offset);
				uvs.AddRange(ci.mesh.m_UV);
				colors.AddRange(ci.mesh.m_Colors);
			}
			m_Vertices = verts.ToArray();
			m_Triangles = tris.ToArray();
			m_UV = uvs.Count == m_Vertices.Length ? uvs.ToArray() : new Vector2[0];
			m_Colors = colors.Count == m_Vertices.Length ? colors.ToArray() : new Color[0];
		}
	}

	public struct CombineInstance
	{
		public Mesh mesh { get; set; }
		public int subMeshIndex { get; set; }
		public Matrix4x4 transform { get; set; }
	}

	public sealed class MeshFilter : Component
	{
		[SerializeField] private Mesh m_Mesh;

		public Mesh sharedMesh { get { return m_Mesh; } set { m_Mesh = value; } }
	}

	public class MeshRenderer : Renderer
	{
	}

	public class SkinnedMeshRenderer : Renderer
	{
		[SerializeField] private Mesh m_Mesh;
		[SerializeField] private Transform[] m_Bones = new Transform[0];

		public Mesh sharedMesh { get { return m_Mesh; } set { m_Mesh = value; } }
		public Transform[] bones { get { return m_Bones; } set { m_Bones = value ?? new Transform[0]; } }
	}

	/// <summary>A polyline: positions kept in order.</summary>
	public sealed class LineRenderer : Renderer
	{
		[SerializeField] private List<Vector3> m_Positions = new List<Vector3>();

		public int positionCount
		{
			get { return m_Positions.Count; }
			set
			{
				while (m_Positions.Count < value) m_Positions.Add(Vector3.zero);
				if (m_Positions.Count > value) m_Positions.RemoveRange(value, m_Positions.Count - value);
			}
		}

		public void SetPosition(int index, Vector3 position) { m_Positions[index] = position; }

		public void SetPositions(Vector3[] positions)
		{
			for (int i = 0; i < positions.Length && i < m_Positions.Count; i++) m_Positions[i] = positions[i];
		}
	}

	public sealed class TrailRenderer : Renderer
	{
	}

	public enum LightType
	{
		Spot = 0,
		Directional = 1,
		Point = 2
	}

	public sealed class Light : Behaviour
	{
		public LightType type { get; set; } = LightType.Point;
	}
}
