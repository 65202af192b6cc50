/*
 * Groups compensation bands under the years they cover, with a flag that marks the current set.
 */
namespace Sage.CRE300.PRSetup.Tasks.EEO.Configuration.Coding.Norc
{
    public class CompensationBandTimeFrame
    {
        public bool IsCurrentBand { get; set; }
        public int[] Years { get; set; }
        public CompensationBand[] CompensationBands { get; set; }
    }
}
