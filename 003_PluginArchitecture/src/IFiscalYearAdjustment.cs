/*
 * Holds values for one study year: a hardwired amortization amount and a float rate.
 */
namespace PluginArchitecture
{
    public interface IFiscalYearAdjustment : IEditableObject
    {
        int FiscalYearAdjustmentID { get; set; }
        int StudyYear { get; set; }
        decimal HardwiredAmortization { get; set; }
        decimal FloatRate { get; set; }
    }
}
