/*
 * Internal tags for six value kinds; inside `Ink.Runtime` this name hides `System.ValueType`.
 */
namespace Ink.Runtime
{
    internal enum ValueType
    {
        Int,
        Float,
        List,
        String,
        DivertTarget,
        VariablePointer
    }
}
