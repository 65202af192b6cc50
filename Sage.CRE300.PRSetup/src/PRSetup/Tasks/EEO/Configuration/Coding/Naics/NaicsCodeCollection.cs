/*
 * The root object that Config deserializes naicscodes.conf into; it wraps the array of codes.
 */
namespace Sage.CRE300.PRSetup.Tasks.EEO.Configuration.Coding.Naics
{
    public class NaicsCodeCollection
    {
        public NaicsCode[] NaicsCodes { get; set; }
    }
}
