// Stand-in for Hugula (Unity client framework): the namespaces that the code names in usings without using their types (Hugula).
// A namespace with no type is not written to the assembly, so each holds one internal marker class.

namespace Hugula
{
	/// <summary>Keeps the namespace in the assembly's metadata.</summary>
	internal static class NamespaceMarker
	{
	}
}
