using System;
using System.ComponentModel;

namespace PluginArchitecture
{
    /// <summary>
    /// Description gives the display name. The DefaultValue for NonFederal has no hyphen.
    /// </summary>
    [Serializable]
    public enum LegacyBondType
    {
        [Description("Irrigation"), DefaultValue("Irrigation")]
        Irrigation,
        [Description("Appropriation"),DefaultValue("Appropriation")]
        Appropriation,
        [Description("Treasury"), DefaultValue("Treasury")]
        Treasury,
        [Description("Non-Federal"), DefaultValue("NonFederal")]
        NonFederal,
    }
}
