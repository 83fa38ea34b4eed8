// Stand-in for TextMesh Pro: the namespaces that the code names in usings without using their types (TMPro).
// A namespace with no type is not written to the assembly, so each holds one internal marker class.

namespace TMPro
{
	/// <summary>Keeps the namespace in the assembly's metadata.</summary>
	internal static class NamespaceMarker
	{
	}
}
