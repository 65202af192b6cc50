/*
 * Contract for ROE metadata, configured from a PRS file path and a PRM file path. It maps integer
 * indexes for pay period, termination reason, vacation pay, other monies and special payments to
 * ROE code strings. It also reports, per index, which start and end dates are allowed and which
 * amounts or comments are mandatory.
 */
namespace Sage.Business.CRE.Payroll.CanadaROE
{
    public interface IROEMetaData
    {
        void ConfigureROEMetaData( string prsFilePath, string prmFilePath );

        string TranslatePayPeriodToROECode( int nPayPeriodIndex );

        string TranslateTerminationReasonToROECode( int nTerminationReasonIndex );
        bool AreTerminationReasonCommentsMandatory( int nTerminationReasonIndex );

        string TranslateVacationPayToROECode( int nVacationPayIndex );
        bool IsVacationPayStartDateAllowed( int nVacationPayIndex );
        bool IsVacationPayEndDateAllowed( int nVacationPayIndex );
        bool IsVacationPayAmountMandatory( int nVacationPayIndex );

        string TranslateOtherMoniesToROECode( int nOtherMoniesIndex );
        bool IsOtherMoniesStartDateAllowed( int nOtherMoniesIndex );
        bool IsOtherMoniesEndDateAllowed( int nOtherMoniesIndex );
        bool IsOtherMoniesAmountMandatory( int nOtherMoniesIndex );

        string TranslateSpecialPaymentsToROECode( int nSpecialPaymentsIndex );
        bool IsSpecialPaymentsAmountMandatory( int nSpecialPaymentsIndex );
    }
}
