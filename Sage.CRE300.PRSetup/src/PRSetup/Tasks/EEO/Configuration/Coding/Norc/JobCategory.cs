/*
 * One job category entry: an integer code, its group description and title, plus Soc and census
 * codes held as strings.
 */
namespace Sage.CRE300.PRSetup.Tasks.EEO.Configuration.Coding.Norc
{
public class JobCategory
    {
        public int Code { get; set; }
        public string GroupDescription { get; set; }
        public string Title { get; set; }
        public string SocCode { get; set; }
        public string CensusCode { get; set; }
    }
}
