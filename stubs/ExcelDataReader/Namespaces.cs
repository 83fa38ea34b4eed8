// Stand-in for ExcelDataReader (its older Excel namespace): the namespaces that the code names in usings without using their types (Excel).
// A namespace with no type is not written to the assembly, so each holds one internal marker class.

namespace Excel
{
	/// <summary>Keeps the namespace in the assembly's metadata.</summary>
	internal static class NamespaceMarker
	{
	}
}
