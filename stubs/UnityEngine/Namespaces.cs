// Stand-in for the Unity engine: namespaces that the game names in a using but takes nothing from; each holds one empty declaration so the using resolves.
using System;

namespace UnityEngine.Assertions
{
	/// <summary>Fills UnityEngine.Assertions (named by usings; nothing in it is called).</summary>
	public static class Assert
	{
	}
}

namespace UnityEngine.Serialization
{
	/// <summary>Marks a field that was serialized under an older name.</summary>
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true, Inherited = false)]
	public class FormerlySerializedAsAttribute : Attribute
	{
	}
}

namespace UnityEngine.SceneManagement
{
	/// <summary>Fills UnityEngine.SceneManagement (named by usings; nothing in it is called).</summary>
	public static class SceneManager
	{
	}
}

namespace UnityEngine.Networking
{
	/// <summary>Fills UnityEngine.Networking (named by usings; nothing in it is called).</summary>
	public static class UnityWebRequest
	{
	}
}

namespace UnityEngine.Experimental.PlayerLoop
{
	/// <summary>Fills UnityEngine.Experimental.PlayerLoop (named by a using; nothing in it is called).</summary>
	public struct Update
	{
	}
}

namespace UnityEngine.SocialPlatforms.Impl
{
	/// <summary>Fills UnityEngine.SocialPlatforms.Impl (named by a using; nothing in it is called).</summary>
	public class UserProfile
	{
	}
}

namespace UnityEngine.Shine.Assets
{
	/// <summary>Fills UnityEngine.Shine.Assets (named by a using; nothing in it is called).</summary>
	public static class AssetsNamespace
	{
	}
}
