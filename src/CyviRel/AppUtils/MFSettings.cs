using System;
using System.IO;
using System.Xml.Serialization;

namespace CyviRel.AppUtils
{
    /// <summary>
    /// Where settings are kept; LocalPreferUser is the user's local application data folder.
    /// </summary>
    public enum MFSettingsScope
    {
        LocalPreferUser
    }

    /// <summary>
    /// Keeps settings as XML files, one per key.
    /// </summary>
    public static class MFSettings
    {
        private static string getPath(string key, MFSettingsScope scope)
        {
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "CyviRel", "AppUtils");
            return Path.Combine(folder, key + ".xml");
        }

        public static void Save(string key, MFSettingsScope scope, object value)
        {
            string path = getPath(key, scope);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            XmlSerializer serializer = new XmlSerializer(value.GetType());
            using (StreamWriter writer = new StreamWriter(path))
            {
                serializer.Serialize(writer, value);
            }
        }

        /// <summary>
        /// Answers a new T when nothing was saved under the key.
        /// </summary>
        public static T Load<T>(string key, MFSettingsScope scope) where T : new()
        {
            string path = getPath(key, scope);
            if (!File.Exists(path))
                return new T();
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            using (StreamReader reader = new StreamReader(path))
            {
                return (T)serializer.Deserialize(reader);
            }
        }
    }
}
