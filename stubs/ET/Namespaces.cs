// Stand-in for the ET framework (Unity client/server framework): the namespaces that the code names in usings without using their types (ET).
// A namespace with no type is not written to the assembly, so each holds one internal marker class.

namespace ET
{
	/// <summary>Keeps the namespace in the assembly's metadata.</summary>
	internal static class NamespaceMarker
	{
	}
}
