/*
 * Legacy bond type categories: 17 members with implicit values 0 to 16 in declaration order, so
 * inserting or reordering a member shifts the integers of every member after it. Each DefaultValue
 * string equals its member name, so Enum.Parse turns it back into the member, while Description
 * holds the display text.
 */
using System;
using System.ComponentModel;

namespace PluginArchitecture
{
    [Serializable]
    public enum LegacyBondType
    {
        /// <summary>
        /// There is no None member, so default(LegacyBondType) and any unset field read as
        /// Irrigation.
        /// </summary>
        [Description("Irrigation"), DefaultValue("Irrigation")]
        Irrigation,
        [Description("Appropriation"),DefaultValue("Appropriation")]
        Appropriation,
        [Description("Treasury"), DefaultValue("Treasury")]
        Treasury,
        /// <summary>
        /// Here Description and DefaultValue differ: "Non-Federal" versus NonFederal.
        /// </summary>
        [Description("Non-Federal"), DefaultValue("NonFederal")]
        NonFederal,
        [Description("Federal"), DefaultValue("Federal")]
        Federal,
        [Description("Municipal"), DefaultValue("Municipal")]
        Municipal,
        [Description("Other"), DefaultValue("Other")]
        Other,
        [Description("LMR"), DefaultValue("LMR")]
        LMR,
        [Description("Check The Economy"), DefaultValue("CheckTheEconomy")]
        CheckTheEconomy,
        [Description("COP"), DefaultValue("COP")]
        COP,
        [Description("Running Rates"), DefaultValue("RunningRates")]
        RunningRates,
        [Description("Refund"), DefaultValue("Refund")]
        Refund,
        [Description("Refin"), DefaultValue("Refin")]
        Refin,
        [Description("New Money"), DefaultValue("NewMoney")]
        NewMoney,
        [Description("Refund Refin"), DefaultValue("RefundRefin")]
        RefundRefin,
        [Description("Hardwired Amortization"), DefaultValue("HardwiredAmortization")]
        HardwiredAmortization,
        [Description("Call Redemption"), DefaultValue("CallRedemption")]
        CallRedemption,
    }
}
