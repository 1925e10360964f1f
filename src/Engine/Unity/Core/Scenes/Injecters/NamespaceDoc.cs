namespace Engine.Unity.Core.Scenes.Injecters
{
    // Gives the namespace a type so files can import it; nothing uses it yet.
    internal static class NamespaceDoc
    {
    }
}
