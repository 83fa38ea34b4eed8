// Stand-in for ToLua (LuaInterface, Lua scripting for Unity): the namespaces that the code names in usings without using their types (LuaInterface).
// A namespace with no type is not written to the assembly, so each holds one internal marker class.

namespace LuaInterface
{
	/// <summary>Keeps the namespace in the assembly's metadata.</summary>
	internal static class NamespaceMarker
	{
	}
}
