/*
 * Contract to serialize objects to strings or files and read them back by type, from either a path
 * or a serialized string.
 */
namespace Sage.CRE300.PRSetup.Tasks.EEO.Serialization
{
    public interface ISerializer
    {
        string Serialize<T>(T itemToSerialize);

        string Serialize<T>(T itemToSerialize, string path);

        T Deserialize<T>(string pathOrSerializedString);
    }
}
