/*
 * Builds a CanadianEFT object for COM callers, giving it payroll's direct-deposit path and
 * settings-location texts and a new PRCanadianEFTSettings to read its values from.
 */
using System;
using System.Runtime.InteropServices;
using Sage.Business.CRE;
using Sage.Business.CRE.ElectronicFundsTransfer;

namespace Sage.Business.CRE.Payroll
{
	/// <summary>
	/// Class to implement IPRCanadianEFT to return PrCanadianEFTSettings as ICanadianEFTSettings
	/// </summary>

	[GuidAttribute("CB267A68-D893-41F6-A2E3-33FE86CCA3A1")]
	[ClassInterface(ClassInterfaceType.None), ProgId("PRCanadianEFT")]
	[ComVisibleAttribute(true)]
	[global::System.CLSCompliant(false)]
    public class PRCanadianEFT : IPRCanadianEFT
	{
        private const string electronicFilePathText = "direct deposit";
        private const string settingsLocationText = "Direct Deposit Options window";

		public ICanadianEFT GetCanadianEFTPtr()
		{
			// Each call creates a fresh CanadianEFT and settings object, so nothing is shared or
			// cached between calls.
			ICanadianEFT EFTCanada = new CanadianEFT();
			PRCanadianEFTSettings prCanadianEFTSettings = new PRCanadianEFTSettings();
            EFTCanada.ElectronicFilePathText = electronicFilePathText;
            EFTCanada.SettingsLocationText = settingsLocationText;
            EFTCanada.SetEFTSettings(prCanadianEFTSettings);
			return EFTCanada;
		}
	}
}
