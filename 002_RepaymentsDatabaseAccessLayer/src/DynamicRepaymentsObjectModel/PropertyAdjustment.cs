using System;
using PluginArchitecture;

namespace DynamicRepaymentsObjectModel
{
    /// <summary>
    /// One rule-based change to a debt property: an operation and an amount, applied by Perform.
    /// </summary>
    [Serializable]
    public class PropertyAdjustment : IPropertyAdjustment
    {
        private AdjustableDebtPropertyName _PropertyName;
        private ModifierType _AdjustmentType;
        private decimal _AdjustmentAmount;

        /// <summary>
        /// the name of the property to adjust
        /// </summary>
        public AdjustableDebtPropertyName PropertyName
        {
            get { return _PropertyName; }
            set { _PropertyName = value; }
        }

        /// <summary>
        /// the adjustment type for the property
        /// </summary>
        public ModifierType AdjustmentType
        {
            get { return _AdjustmentType; }
            set { _AdjustmentType = value; }
        }

        /// <summary>
        /// the adjustment amount for the property to be changed.
        /// </summary>
        public decimal AdjustmentAmount
        {
            get { return _AdjustmentAmount; }
            set { _AdjustmentAmount = value; }
        }

        /// <summary>
        /// default constructor for the global value adjustment class
        /// </summary>
        public PropertyAdjustment(AdjustableDebtPropertyName name, ModifierType type, decimal amount)
        {
            _PropertyName = name;
            _AdjustmentType = type;
            _AdjustmentAmount = amount;
        }

        /// <summary>
        /// this property performs the adjustment on the given value
        /// </summary>
        public object Perform(object value)
        {
            // Unlisted modifier types leave the value unchanged.
            switch(this.AdjustmentType)
            {
                case ModifierType.Plus:
                    value = PerformPlusModifier(value);
                    break;
                case ModifierType.Minus:
                    value = PerformMinusModifier(value);
                    break;
                case ModifierType.PlusPercent:
                    value = PerformPlusPercentModifier(value);
                    break;
                case ModifierType.MinusPercent:
                    value = PerformMinusPercentModifier(value);
                    break;
                case ModifierType.PlusDays:
                    value = PerformPlusDaysModifier(value);
                    break;
                case ModifierType.MinusDays:
                    value = PerformMinusDaysModifier(value);
                    break;
            }
            return value;
        }

        /// <summary>
        /// performs a plus adjustment on the given value
        /// </summary>
        private object PerformPlusModifier(object value)
        {
            // Values other than int and decimal are returned unchanged.
            if (value is Int32)
            {
                // Adding a decimal makes the result a boxed decimal, so an int goes in and a
                // decimal comes out.
                value = ((int)value + AdjustmentAmount);
            }
            else if (value is Decimal)
            {
                value = ((decimal)value + AdjustmentAmount);
            }
            return value;
        }

        /// <summary>
        /// performs a minus adjustment on the given value
        /// </summary>
        private object PerformMinusModifier(object value)
        {
            if (value is Int32)
            {
                value = ((int)value - AdjustmentAmount);
            }
            else if (value is Decimal)
            {
                value = ((decimal)value - AdjustmentAmount);
            }
            return value;
        }

        /// <summary>
        /// performs a plus percent adjustment on the given value
        /// </summary>
        private object PerformPlusPercentModifier(object value)
        {
            if (value is Int32)
            {
                // The amount is a fraction: 0.05 turns 200 into 210.
                value = ((int)value * (1 + AdjustmentAmount));
            }
            else if (value is Decimal)
            {
                value = ((decimal)value * (1 + AdjustmentAmount));
            }

            return value;
        }

        /// <summary>
        /// performs a minus percent adjustment on the given value
        /// </summary>
        private object PerformMinusPercentModifier(object value)
        {
            if (value is Int32)
            {
                // This divides rather than subtracts, so it reverses the plus step: 210 with 0.05
                // gives 200, not 199.5. An amount of -1 divides by zero.
                value = ((int)value / (1 + AdjustmentAmount));
            }
            else if (value is Decimal)
            {
                value = ((decimal)value / (1 + AdjustmentAmount));
            }
            return value;
        }

        /// <summary>
        /// performs a plus days adjustment on the given value
        /// </summary>
        private object PerformPlusDaysModifier(object value)
        {
            // Only DateTime values move; numbers are returned unchanged.
            if (value is DateTime)
            {
                // Fractional amounts move the date part of a day, so 1.5 adds 36 hours.
                value = ((DateTime)value).AddDays((double)AdjustmentAmount);
            }

            return value;
        }

        /// <summary>
        /// performs a minus days adjustment on the given value
        /// </summary>
        private object PerformMinusDaysModifier(object value)
        {
            if (value is DateTime)
            {
                value = ((DateTime)value).AddDays(-1 * (double)AdjustmentAmount);
            }
            return value;
        }
    }
}
