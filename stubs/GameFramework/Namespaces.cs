// Stand-in for Game Framework (Unity game framework): the namespaces that the code names in usings without using their types (GameFramework, GameFramework.Localization).
// A namespace with no type is not written to the assembly, so each holds one internal marker class.

namespace GameFramework
{
	/// <summary>Keeps the namespace in the assembly's metadata.</summary>
	internal static class NamespaceMarker
	{
	}
}

namespace GameFramework.Localization
{
	/// <summary>Keeps the namespace in the assembly's metadata.</summary>
	internal static class NamespaceMarker
	{
	}
}
