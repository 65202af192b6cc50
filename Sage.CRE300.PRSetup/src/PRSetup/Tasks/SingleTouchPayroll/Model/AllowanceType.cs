/*
 * Allowance kinds, Pay or Formula; Pay is the zero default.
 */
namespace Sage.CRE300.PRSetup.Tasks.SingleTouchPayroll.Model
{
    public enum AllowanceType
    {
        Pay = 0,

        Formula = 1
    }
}
