// Stand-in for Anti-Cheat Toolkit's namespaces that the code names in usings without using their types (ACTk, ACTk.Lib.Common).
// A namespace with no type is not written to the assembly, so each holds one internal marker class.

namespace ACTk
{
	/// <summary>Keeps the namespace in the assembly's metadata.</summary>
	internal static class NamespaceMarker
	{
	}
}

namespace ACTk.Lib.Common
{
	/// <summary>Keeps the namespace in the assembly's metadata.</summary>
	internal static class NamespaceMarker
	{
	}
}
