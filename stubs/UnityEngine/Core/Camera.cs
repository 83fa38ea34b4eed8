// Stand-in for the Unity engine: UnityEngine.Camera with its projection math (orthographic and perspective); Render draws nothing but the clear colour.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum CameraClearFlags
	{
		Skybox = 1,
		Color = 2,
		SolidColor = 2,
		Depth = 3,
		Nothing = 4
	}

	public struct Ray
	{
		private Vector3 m_Origin;
		private Vector3 m_Direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			m_Origin = origin;
			m_Direction = direction.normalized;
		}

		public Vector3 origin { get { return m_Origin; } set { m_Origin = value; } }
		public Vector3 direction { get { return m_Direction; } set { m_Direction = value.normalized; } }

		public Vector3 GetPoint(float distance) { return m_Origin + m_Direction * distance; }
	}

	public sealed class Camera : Behaviour
	{
		private static readonly List<Camera> s_Cameras = new List<Camera>();

		[SerializeField] private bool m_Orthographic;
		[SerializeField] private float m_OrthographicSize = 5f;
		/// <summary>
		/// Field of view, near clip plane and rect have no public properties in this stub, unlike
		/// Unity's Camera, so scripts cannot change them and these defaults hold.
		/// </summary>
		[SerializeField] private float m_FieldOfView = 60f;
		[SerializeField] private float m_NearClipPlane = 0.3f;
		[SerializeField] private Rect m_Rect = new Rect(0f, 0f, 1f, 1f);
		[SerializeField] private Color m_BackgroundColor = new Color(0.19f, 0.3f, 0.47f, 0f);

		public Camera()
		{
		}

		/// <summary>The first enabled camera tagged "MainCamera"; else the camera of the scene object tagged so.</summary>
		public static Camera main
		{
			get
			{
				foreach (Camera c in s_Cameras)
				{
					if (c != null && c.isActiveAndEnabled && c.CompareTag("MainCamera")) return c;
				}
				//the game's Unity scene has its main camera, the host has no scene: the first lookup makes it as a blank placeholder
				GameObject scene = GameObject.FindGameObjectWithTag("MainCamera");
				return scene != null ? scene.GetComponent<Camera>() : null;
			}
		}

		/// <summary>The camera being rendered (set during Render).</summary>
		public static Camera current { get; private set; }

		public static Camera[] allCameras
		{
			get { return s_Cameras.FindAll(c => c != null && c.isActiveAndEnabled).ToArray(); }
		}

		public bool orthographic { get { return m_Orthographic; } set { m_Orthographic = value; } }
		public float orthographicSize { get { return m_OrthographicSize; } set { m_OrthographicSize = value; } }
		public Color backgroundColor { get { return m_BackgroundColor; } set { m_BackgroundColor = value; } }
		public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
		public int cullingMask { get; set; } = -1;
		public RenderTexture targetTexture { get; set; }

		public int pixelWidth
		{
			get { return (int)((targetTexture != null ? targetTexture.width : Screen.width) * m_Rect.width); }
		}

		public int pixelHeight
		{
			get { return (int)((targetTexture != null ? targetTexture.height : Screen.height) * m_Rect.height); }
		}

		public float aspect
		{
			get { return pixelHeight == 0 ? 1f : (float)pixelWidth / pixelHeight; }
		}

		/// <summary>World to camera space, with the camera looking down -z as Unity's view matrix.</summary>
		public Matrix4x4 worldToCameraMatrix
		{
			get
			{
				Matrix4x4 flip = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(1f, 1f, -1f));
				return flip * Matrix4x4.TRS(transform.position, transform.rotation, Vector3.one).inverse;
			}
		}

		private Vector3 toCameraSpace(Vector3 world)
		{
			return Quaternion.Inverse(transform.rotation) * (world - transform.position);
		}

		private Vector3 fromCameraSpace(Vector3 local)
		{
			return transform.position + transform.rotation * local;
		}

		/// <summary>Viewport (0..1 over the camera rect) and z as the distance along the view direction.</summary>
		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 local = toCameraSpace(position);
			if (m_Orthographic)
			{
				return new Vector3(local.x / (2f * m_OrthographicSize * aspect) + 0.5f, local.y / (2f * m_OrthographicSize) + 0.5f, local.z);
			}
			float halfHeight = Mathf.Tan(m_FieldOfView * 0.5f * Mathf.Deg2Rad) * local.z;
			if (halfHeight == 0f) return new Vector3(0.5f, 0.5f, local.z);
			return new Vector3(local.x / (2f * halfHeight * aspect) + 0.5f, local.y / (2f * halfHeight) + 0.5f, local.z);
		}

		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			float halfHeight = m_Orthographic ? m_OrthographicSize : Mathf.Tan(m_FieldOfView * 0.5f * Mathf.Deg2Rad) * position.z;
			Vector3 local = new Vector3((position.x - 0.5f) * 2f * halfHeight * aspect, (position.y - 0.5f) * 2f * halfHeight, position.z);
			return fromCameraSpace(local);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 v = WorldToViewportPoint(position);
			return ViewportToScreen(v);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return ViewportToWorldPoint(ScreenToViewportPoint(position));
		}

		public Vector3 ScreenToViewportPoint(Vector3 position)
		{
			float fullW = targetTexture != null ? targetTexture.width : Screen.width;
			float fullH = targetTexture != null ? targetTexture.height : Screen.height;
			float w = pixelWidth, h = pixelHeight;
			return new Vector3(w == 0f ? 0f : (position.x - m_Rect.x * fullW) / w, h == 0f ? 0f : (position.y - m_Rect.y * fullH) / h, position.z);
		}

		private Vector3 ViewportToScreen(Vector3 v)
		{
			float fullW = targetTexture != null ? targetTexture.width : Screen.width;
			float fullH = targetTexture != null ? targetTexture.height : Screen.height;
			return new Vector3(m_Rect.x * fullW + v.x * pixelWidth, m_Rect.y * fullH + v.y * pixelHeight, v.z);
		}

		public Ray ScreenPointToRay(Vector3 pos)
		{
			Vector3 v = ScreenToViewportPoint(pos);
			Vector3 near = ViewportToWorldPoint(new Vector3(v.x, v.y, m_NearClipPlane));
			if (m_Orthographic) return new Ray(near, transform.forward);
			// Unlike Unity, whose ray starts on the near plane, a perspective ray here starts at
			// the camera position; the direction through the point is the same.
			return new Ray(transform.position, near - transform.position);
		}

		/// <summary>Renders the camera: nothing is drawn, so the target texture is cleared to the background colour.</summary>
		public void Render()
		{
			current = this;
			try
			{
				// Skybox also gets the background colour here, where Unity draws the skybox;
				// without a target texture nothing happens, whereas Unity renders to the screen.
				if (targetTexture != null && (clearFlags == CameraClearFlags.SolidColor || clearFlags == CameraClearFlags.Skybox))
				{
					Texture2D fill = new Texture2D(1, 1);
					fill.SetPixel(0, 0, m_BackgroundColor);
					targetTexture.copyFrom(fill);
				}
			}
			finally
			{
				current = null;
			}
		}

		private void Awake()
		{
			if (!s_Cameras.Contains(this)) s_Cameras.Add(this);
		}

		private void OnDestroy()
		{
			s_Cameras.Remove(this);
		}
	}
}
