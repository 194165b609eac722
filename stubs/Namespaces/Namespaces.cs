// Stand-in for two namespaces that game files name only in using lines (the ClassTypeReference asset's
// TypeReferences and the Boo runtime's Boo.Lang.Runtime): a type each so that the namespaces exist.
namespace TypeReferences
{
	internal static class NamespaceAnchor { }
}

namespace Boo.Lang.Runtime
{
	internal static class NamespaceAnchor { }
}
