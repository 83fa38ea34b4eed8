// Stand-in for UniTask (Cysharp.Threading.Tasks, async library for Unity): the namespaces that the code names in usings without using their types (Cysharp.Threading.Tasks).
// A namespace with no type is not written to the assembly, so each holds one internal marker class.

namespace Cysharp.Threading.Tasks
{
	/// <summary>Keeps the namespace in the assembly's metadata.</summary>
	internal static class NamespaceMarker
	{
	}
}
