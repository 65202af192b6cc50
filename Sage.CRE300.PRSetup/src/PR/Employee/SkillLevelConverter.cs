using Sage.CRE300.AccountingServices.PR.Model;
using Sage.CRE300.MvvmInfrastructure.Converters;

namespace Sage.CRE300.PR.Employee
{
    /// <summary>
    /// Converter used to map frontend text to enum value for skill level
    /// </summary>
    public class SkillLevelConverter : DescriptionToEnumConverter<PREmployeeSkillLevel>
    {
    }
}
