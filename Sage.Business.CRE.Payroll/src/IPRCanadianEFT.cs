/*
 * Dual COM interface with a fixed GUID, exposing one method that hands callers an ICanadianEFT
 * object.
 */
using System;
using System.Runtime.InteropServices;
using Sage.Business.CRE.ElectronicFundsTransfer;

namespace Sage.Business.CRE.Payroll
{
    [ComVisible( true )]
    [Guid( "86D6F39A-B4A2-451E-80BF-70D00EA1BC7B" )]
    [InterfaceType( ComInterfaceType.InterfaceIsDual )]
    [AutomationProxy( true )]
    [CLSCompliant( false )]
    public interface IPRCanadianEFT
    {
        ICanadianEFT GetCanadianEFTPtr();
    }
}
