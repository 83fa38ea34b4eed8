// Stand-in for Better.Linq (LINQ replacement library): the namespaces that the code names in usings without using their types (Better.Linq).
// A namespace with no type is not written to the assembly, so each holds one internal marker class.

namespace Better.Linq
{
	/// <summary>Keeps the namespace in the assembly's metadata.</summary>
	internal static class NamespaceMarker
	{
	}
}
