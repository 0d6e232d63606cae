// Stands in for Plugin.TextMessage: the app imports its Enums namespace but uses none of its members.
namespace Plugin.TextMessage.Enums
{
    internal static class NamespaceAnchor
    {
    }
}
