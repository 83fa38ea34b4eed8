// Stand-in for FancyScrollView (scroll view library for Unity UI): the namespaces that the code names in usings without using their types (FancyScrollView).
// A namespace with no type is not written to the assembly, so each holds one internal marker class.

namespace FancyScrollView
{
	/// <summary>Keeps the namespace in the assembly's metadata.</summary>
	internal static class NamespaceMarker
	{
	}
}
