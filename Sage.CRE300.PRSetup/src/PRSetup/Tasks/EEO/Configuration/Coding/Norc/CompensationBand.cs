/*
 * One compensation band: a band number with Min and Max bounds held as doubles.
 */
namespace Sage.CRE300.PRSetup.Tasks.EEO.Configuration.Coding.Norc
{
    public class CompensationBand
    {
        public int Band { get; set; }
        public double Min { get; set; }
        public double Max { get; set; }
    }
}
