// Stand-in for the Unity engine: WWW and AssetBundle. Local files load for real; the host has no network, so remote URLs fail with an error; a bundle's assets load as blank placeholders.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
	/// <summary>Loads a URL: file:// URLs and plain paths are read from disk (done on the next frame); other URLs end with an error, since the stand-in host makes no network requests.</summary>
	public class WWW : CustomYieldInstruction, IDisposable
	{
		private readonly int m_StartFrame;
		private byte[] m_Bytes;
		private string m_Error;

		public WWW(string url)
		{
			this.url = url;
			m_StartFrame = Time.frameCount;
			string path = null;
			if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase)) path = new Uri(url).LocalPath;
			else if (url.IndexOf("://", StringComparison.Ordinal) < 0) path = url;
			if (path == null) m_Error = "Cannot connect to destination host: the stand-in host has no network (" + url + ")";
			else if (!File.Exists(path)) m_Error = "Cannot open file " + path;
			else m_Bytes = File.ReadAllBytes(path);
		}

		public string url { get; private set; }

		public bool isDone { get { return Time.frameCount > m_StartFrame; } }

		public float progress { get { return isDone ? 1f : 0f; } }

		public string error { get { return isDone ? m_Error : null; } }

		public byte[] bytes { get { return isDone && m_Bytes != null ? m_Bytes : new byte[0]; } }

		public override bool keepWaiting { get { return !isDone; } }

		public void Dispose()
		{
			m_Bytes = null;
		}
	}

	public class AssetBundleRequest : AsyncOperation
	{
		private readonly Object m_Asset;
		private readonly Object[] m_AllAssets;

		internal AssetBundleRequest(Object asset, Object[] allAssets)
		{
			m_Asset = asset;
			m_AllAssets = allAssets ?? (asset == null ? new Object[0] : new Object[] { asset });
			completeNextFrame();
		}

		public Object asset { get { return m_Asset; } }

		public Object[] allAssets { get { return (Object[])m_AllAssets.Clone(); } }
	}

	/// <summary>A bundle file that exists on disk. The stand-in cannot read the bundle format, so it lists no assets and LoadAsset hands back a blank placeholder named after the asset.</summary>
	public class AssetBundle : Object
	{
		private readonly Dictionary<string, Object> m_Loaded = new Dictionary<string, Object>();

		private AssetBundle()
		{
		}

		/// <summary>The bundle at path, or null (with an error logged) when there is no such file.</summary>
		public static AssetBundle LoadFromFile(string path)
		{
			if (!File.Exists(path))
			{
				Debug.LogError("Unable to open archive file: " + path);
				return null;
			}
			AssetBundle b = new AssetBundle();
			b.name = Path.GetFileName(path);
			return b;
		}

		public string[] GetAllAssetNames() { return new string[0]; }

		public Object[] LoadAllAssets() { return new Object[0]; }

		public Object LoadAsset(string name) { return LoadAsset(name, typeof(GameObject)); }

		public Object LoadAsset(string name, Type type)
		{
			string key = type.FullName + ":" + name;
			Object o;
			if (m_Loaded.TryGetValue(key, out o) && o != null) return o;
			o = AssetFactory.create(Path.GetFileNameWithoutExtension(name), type, null);
			m_Loaded[key] = o;
			return o;
		}

		public AssetBundleRequest LoadAssetAsync(string name)
		{
			return new AssetBundleRequest(LoadAsset(name), null);
		}

		/// <summary>The asset and its sub-assets of type T; a placeholder has no sub-assets but itself.</summary>
		public AssetBundleRequest LoadAssetWithSubAssetsAsync<T>(string name) where T : Object
		{
			Object asset = LoadAsset(name, typeof(T));
			return new AssetBundleRequest(asset, asset == null ? new Object[0] : new Object[] { asset });
		}
	}
}
