// Stand-in for MotionFramework (Unity game framework): the namespaces that the code names in usings without using their types (MotionFramework.Resource).
// A namespace with no type is not written to the assembly, so each holds one internal marker class.

namespace MotionFramework.Resource
{
	/// <summary>Keeps the namespace in the assembly's metadata.</summary>
	internal static class NamespaceMarker
	{
	}
}
