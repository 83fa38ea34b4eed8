// Stand-in for Unity.Mathematics (Unity's math package): the namespaces that the code names in usings without using their types (Unity.Mathematics).
// A namespace with no type is not written to the assembly, so each holds one internal marker class.

namespace Unity.Mathematics
{
	/// <summary>Keeps the namespace in the assembly's metadata.</summary>
	internal static class NamespaceMarker
	{
	}
}
