// Stand-in for B83's Unity attributes: the namespaces that the code names in usings without using their types (B83.Unity.Attributes).
// A namespace with no type is not written to the assembly, so each holds one internal marker class.

namespace B83.Unity.Attributes
{
	/// <summary>Keeps the namespace in the assembly's metadata.</summary>
	internal static class NamespaceMarker
	{
	}
}
