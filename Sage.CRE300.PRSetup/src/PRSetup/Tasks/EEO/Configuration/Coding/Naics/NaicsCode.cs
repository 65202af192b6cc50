/*
 * One entry of the Naics code list: an integer code and its title.
 */
namespace Sage.CRE300.PRSetup.Tasks.EEO.Configuration.Coding.Naics
{
    public class NaicsCode
    {
        public int Code { get; set; }
        public string Title { get; set; }
    }
}
