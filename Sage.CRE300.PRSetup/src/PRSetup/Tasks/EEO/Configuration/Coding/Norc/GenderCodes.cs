/*
 * One gender entry under an ethnicity: a number, a description and a string code.
 */
namespace Sage.CRE300.PRSetup.Tasks.EEO.Configuration.Coding.Norc
{
    public class GenderCodes
    {
        public int Gender { get; set; }
        public string Description { get; set; }
        public string Code { get; set; }
    }
}
