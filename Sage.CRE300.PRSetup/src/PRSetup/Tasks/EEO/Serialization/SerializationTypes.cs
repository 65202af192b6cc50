/*
 * Supported serialization formats; NotDefined, zero, is the default value.
 */
namespace Sage.CRE300.PRSetup.Tasks.EEO.Serialization
{
    public enum SerializationTypes
    {
        NotDefined = 0, Json = 1, Xml = 2
    }
}
