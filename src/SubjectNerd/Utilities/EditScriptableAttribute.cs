/*
 * Empty marker attribute whose only effect comes from tagging a field.
 */
using UnityEngine;

namespace SubjectNerd.Utilities
{
    public class EditScriptableAttribute : PropertyAttribute
    {
    }
}
