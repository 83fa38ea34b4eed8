// Stand-in for GoKit (tween library for Unity): the namespaces that the code names in usings without using their types (GOKIT).
// A namespace with no type is not written to the assembly, so each holds one internal marker class.

namespace GOKIT
{
	/// <summary>Keeps the namespace in the assembly's metadata.</summary>
	internal static class NamespaceMarker
	{
	}
}
