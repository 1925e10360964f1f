using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;

namespace Engine.Unity.Core.Save
{
    /// <summary>
    /// Lets a save file name only the game's own types, primitives, strings and the generic lists
    /// and dictionaries built of them; any other type in the file stops the load.
    /// </summary>
    public class SaveTypeBinder : SerializationBinder
    {
        private static readonly HashSet<Type> _allowedGenerics = new HashSet<Type>
        {
            typeof(List<>),
            typeof(Dictionary<,>),
            typeof(KeyValuePair<,>),
            // A dictionary writes its default key comparer with it.
            typeof(EqualityComparer<>).Assembly.GetType("System.Collections.Generic.GenericEqualityComparer`1")
        };

        private readonly Assembly _gameAssembly;

        public SaveTypeBinder(Assembly gameAssembly)
        {
            _gameAssembly = gameAssembly;
        }

        public override Type BindToType(string assemblyName, string typeName)
        {
            Type type = Type.GetType(typeName + ", " + assemblyName);
            if (type == null || !IsAllowed(type))
                throw new SerializationException("Type not allowed in a save file: " + typeName);

            return type;
        }

        private bool IsAllowed(Type type)
        {
            if (type.IsArray)
                return IsAllowed(type.GetElementType());

            if (type.IsGenericType)
                return _allowedGenerics.Contains(type.GetGenericTypeDefinition()) && Array.TrueForAll(type.GetGenericArguments(), IsAllowed);

            return type.IsPrimitive || type == typeof(string) || type == typeof(object) || type.Assembly == _gameAssembly;
        }
    }
}
