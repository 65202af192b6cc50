/*
 * The root object that Config deserializes norccodes.conf into, holding compensation band time
 * frames, job categories and ethnicity-gender codes.
 */
namespace Sage.CRE300.PRSetup.Tasks.EEO.Configuration.Coding.Norc
{
    public class NorcCodes
    {
        public CompensationBandTimeFrame[] CompensationBandTimeFrames { get; set; }

        public JobCategory[] JobCategories { get; set; }

        public EthnicityGenderCode[] EnthicityGenderCodes { get; set; }
    }
}
