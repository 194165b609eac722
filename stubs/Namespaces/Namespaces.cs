// Stand-in for a namespace that game files name only in using lines (the ClassTypeReference asset's
// TypeReferences): a type so that the namespace exists.
namespace TypeReferences
{
	internal static class NamespaceAnchor { }
}
