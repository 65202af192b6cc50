/*
 * An ethnicity number and description, paired with the gender codes listed under it.
 */
namespace Sage.CRE300.PRSetup.Tasks.EEO.Configuration.Coding.Norc
{
    public class EthnicityGenderCode
    {
        public int Ethnicity { get; set; }
        public string Description { get; set; }

        public GenderCodes[] GenderCodes { get; set; }
    }
}
