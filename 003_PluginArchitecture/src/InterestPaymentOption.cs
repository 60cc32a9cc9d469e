/*
 * None is value 0, so an unset field reads as None; InterestPaymentMethods uses these values as
 * keys.
 */
using System;
using System.ComponentModel;

namespace PluginArchitecture
{
    [Serializable]
    public enum InterestPaymentOption
    {
        None,
        [Description("Paid"),DefaultValue("Paid")]
        Paid,
        [Description("Compound"),DefaultValue("Compound")]
        Compound
    }
}
