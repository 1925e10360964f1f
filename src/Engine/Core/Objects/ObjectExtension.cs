/*
 * Deep-copies any object by serializing it with BinaryFormatter into memory and deserializing a
 * new instance, so the copy shares no references with the source.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

namespace Engine.Core.Objects
{
    public static class ObjectExtension
    {
        /// <summary>
        /// Create copy without coupling with original object
        /// </summary>
        public static T DeepCopy<T>(this T other)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                BinaryFormatter formatter = new BinaryFormatter();
                formatter.Serialize(ms, other);
                // The stream must be rewound before reading, because Serialize leaves the position
                // at the end.
                ms.Position = 0;
                return (T) formatter.Deserialize(ms);
            }
        }
    }
}
