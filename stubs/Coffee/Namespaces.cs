// Stand-in for Coffee's UI effect libraries (UIEffect, UIParticle, UIExtensions): the namespaces that the code names in usings without using their types (Coffee.UIEffects, Coffee.UIParticle, Coffee.UIExtensions).
// A namespace with no type is not written to the assembly, so each holds one internal marker class.

namespace Coffee.UIEffects
{
	/// <summary>Keeps the namespace in the assembly's metadata.</summary>
	internal static class NamespaceMarker
	{
	}
}

namespace Coffee.UIParticle
{
	/// <summary>Keeps the namespace in the assembly's metadata.</summary>
	internal static class NamespaceMarker
	{
	}
}

namespace Coffee.UIExtensions
{
}
