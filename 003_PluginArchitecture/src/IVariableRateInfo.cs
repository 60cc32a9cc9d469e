/*
 * A bond's interest rate over a span from BeginDate to EndDate.
 */
using System;

namespace PluginArchitecture
{
    public interface IVariableRateInfo : IEditableObject
    {
        int BondID { get; set; }
        DateTime BeginDate { get; set; }
        DateTime EndDate { get; set; }
        decimal InterestRate { get; set; }
    }
}
