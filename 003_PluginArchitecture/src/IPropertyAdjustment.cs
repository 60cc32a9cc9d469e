/*
 * Adjusts one adjustable debt property with an amount and a ModifierType; Perform takes a value
 * and returns an object.
 */
namespace PluginArchitecture
{
    public interface IPropertyAdjustment
    {
        decimal AdjustmentAmount { get; set; }
        ModifierType AdjustmentType { get; set; }
        object Perform(object value);
        AdjustableDebtPropertyName PropertyName { get; set; }
    }
}
