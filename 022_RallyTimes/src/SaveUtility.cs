using System.IO;
using System.Xml.Serialization;
using UnityEngine;

namespace RallyTimes
{
    /// <summary>
    /// Keeps one object as XML in one file of the game's save folder.
    /// </summary>
    public static class SaveUtility
    {
        static string FilePath => Path.Combine(Application.persistentDataPath, "RallyTimes.xml");

        public static void Save<T>(T data)
        {
            using (var writer = new StreamWriter(FilePath))
            {
                new XmlSerializer(typeof(T)).Serialize(writer, data);
            }
        }

        /// <summary>
        /// Gives a new object while nothing has been saved yet.
        /// </summary>
        public static T Load<T>() where T : new()
        {
            if (!File.Exists(FilePath)) return new T();
            using (var reader = new StreamReader(FilePath))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
            }
        }
    }
}
