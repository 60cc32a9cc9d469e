/*
 * One scheduled payment amount on a given date for a bond.
 */
using System;

namespace PluginArchitecture
{
    public interface IPaymentPlanInfo : IEditableObject
    {
        int PaymentPlanID { get; set; }
        int BondID { get; set; }
        DateTime PaymentDate { get; set; }
        decimal PaymentAmount { get; set; }
    }
}
