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
        /// Reads a code table file.
        /// </summary>
        public static T Deserialize<T>(string path)
        {
            return JsonConvert.DeserializeObject<T>(File.ReadAllText(path));
        }
    }
}
