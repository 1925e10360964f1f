/*
 * A ScriptableObject that keeps one data object of type T and persists it with BinaryFormatter at
 * persistentDataPath/_fileName. Load reads the file when it exists. Otherwise ClearData replaces
 * the data with a new T and writes it out at once. ClearModel resets only the in-memory copy.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

namespace Engine.Unity.Core.Save
{
    public class SaveModel<T> : SaveModelBase where T : class, new()
    {
        [SerializeField] private T _file;
        [SerializeField] private string _fileName = "save_file";

        public T file => _file;

        public override void Save()
        {
            BinaryFormatter binaryFormatter = new BinaryFormatter();
            using FileStream fileStream = new FileStream(GetPath(), FileMode.Create);

            binaryFormatter.Serialize(fileStream, file);
            fileStream.Close();
        }

        public override void Load()
        {
            if (File.Exists(GetPath()))
            {
                BinaryFormatter binaryFormatter = new BinaryFormatter();
                // The type binder is given T's assembly to resolve the stored types when reading.
                binaryFormatter.Binder = new SaveTypeBinder(typeof(T).Assembly);
                using FileStream fileStream = new FileStream(GetPath(), FileMode.Open);

                // If the stored object is not a T, the as cast leaves _file null.
                _file = binaryFormatter.Deserialize(fileStream) as T;
                fileStream.Close();
            }
            else
            {
                ClearData();
            }
        }

        public override void ClearData()
        {
            _file = new T();
            Save();
        }

        public override void ClearModel()
        {
            _file = new T();
        }

        private string GetPath()
        {
            return Application.persistentDataPath + "/" + _fileName;
        }
    }
}
