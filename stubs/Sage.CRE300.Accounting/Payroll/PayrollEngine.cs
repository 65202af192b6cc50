// Stand-in for the host's payroll engine components that the STP task (002) builds: the pay
// formula evaluator bound to the payroll's data files, and the payroll writer's additional
// "other allowance" definitions.
using System.IO;
using Sage.Data.CRE;

namespace Interop.PRBusinessLayer
{
	public interface IPRFormulaEvaluator
	{
		void SetFiles(int taxFileNum, int prsFileNum, int prmFileNum, int prtFileNum);
	}

	/// <summary>Evaluates pay formulas against the tax, system, master and transaction files it is given.</summary>
	public class PRFormulaEvaluator : IPRFormulaEvaluator
	{
		/// <summary>Binds the evaluator to the open file numbers; fails when one names no open file.</summary>
		public void SetFiles(int taxFileNum, int prsFileNum, int prmFileNum, int prtFileNum)
		{
			foreach (int fileNum in new[] { taxFileNum, prsFileNum, prmFileNum, prtFileNum })
				if (FileOpenerUtility.PathOf(fileNum) == null)
					throw new IOException("Data file not open (file number " + fileNum + ").");
		}
	}
}

namespace Sage.Payroll.PRWriter.STPAdditionalOtherAllowances
{
	/// <summary>The payroll writer's own "other allowance" definitions for Single Touch Payroll.</summary>
	public class STPAdditionalOtherAllowances
	{
	}
}

// Namespaces the payroll imports from the host's libraries where nothing it uses lives.
namespace Paysched { internal static class NamespaceMarker { } }
namespace PRWriter { internal static class NamespaceMarker { } }
