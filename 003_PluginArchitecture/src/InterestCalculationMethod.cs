/*
 * None is value 0, so default(InterestCalculationMethod) and any unset field read as None.
 */
using System;
using System.ComponentModel;

namespace PluginArchitecture
{
    [Serializable]
    public enum InterestCalculationMethod
    {
        None,
        [Description("Fixed"),DefaultValue("Fixed")]
        Fixed,
        [Description("Variable"),DefaultValue("Variable")]
        Variable
    }
}
