using System.IO;
using Newtonsoft.Json;

namespace Sage.CRE300.PRSetup.Tasks.EEO.Serialization
{
    /// <summary>
    /// Reads the code tables: the files are JSON whose keys are the property names of the classes.
    /// </summary>
    public static class SerializerFactory
    {
        /// <summary>
        /// Reads a file, or the serialized text itself when no such file exists.
        /// </summary>
        public static T Deserialize<T>(string pathOrSerializedString)
        {
            string text = File.Exists(pathOrSerializedString) ? File.ReadAllText(pathOrSerializedString) : pathOrSerializedString;
            return JsonConvert.DeserializeObject<T>(text);
        }
    }
}
