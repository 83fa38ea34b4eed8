// Stand-in for the Kinect for Windows Unity plugin: the namespaces that the code names in usings without using their types (Windows.Kinect).
// A namespace with no type is not written to the assembly, so each holds one internal marker class.

namespace Windows.Kinect
{
	/// <summary>Keeps the namespace in the assembly's metadata.</summary>
	internal static class NamespaceMarker
	{
	}
}
