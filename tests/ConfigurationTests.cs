/*
 * Tests the environment-specific settings lookup and the enum helpers that turn members into short
 * codes or descriptions and back. Each test makes static calls only, so the tests share no state.
 */
using System;
using System.Configuration;
using PluginArchitecture;
using Xunit;
using Settings = Lanvitor.Configuration.ConfigurationManager;

namespace DynamicRepayments.Tests
{
    public class ConfigurationTests
    {
        [Fact]
        public void SettingForEnvironmentReadsTheSuffixedKey()
        {
            Assert.Equal("Test", Settings.LanvitorEnvironment);
            // The value is checked only up to the comma because DatabaseTests.ConnectionString
            // treats it as a format string and fills the port in after it.
            Assert.StartsWith("Data Source=127.0.0.1,", Settings.GetSettingForEnvironment("RepaymentsConnection"));
        }

        [Fact]
        public void MissingOrBlankSettingNamesThrow()
        {
            Assert.Throws<SettingsPropertyNotFoundException>(() => Settings.GetSettingForEnvironment("NoSuchSetting"));
            // A whitespace-only name counts as blank: it gives ArgumentNullException, not the
            // not-found exception raised for an unknown name.
            Assert.Throws<ArgumentNullException>(() => Settings.GetSettingForEnvironment(" "));
        }

        [Fact]
        public void EqualCodesOfDifferentEnumsDoNotCollide()
        {
            // Both enums have a member coded "Fixed", so the type argument alone decides which
            // enum's member comes back.
            Assert.Equal(InterestCalculationMethod.Fixed, EnumUtils.enumValueOf("Fixed", typeof(InterestCalculationMethod)));
            Assert.Equal(CallPremiumComputationMethod.Fixed, EnumUtils.enumValueOf("Fixed", typeof(CallPremiumComputationMethod)));
        }

        [Fact]
        public void EnumCodesAndDescriptionsRoundTrip()
        {
            string code = CallPremiumComputationMethod.CouponScaleDown.stringValueOf();
            Assert.Equal("CSD", code);
            Assert.Equal(CallPremiumComputationMethod.CouponScaleDown, EnumUtils.enumValueOf(code, typeof(CallPremiumComputationMethod)));
            // The description text is not pinned down; the test only requires that it maps back to
            // the same member.
            string description = EnumUtils.stringDescriptionOf(CallPremiumComputationMethod.CouponScaleDown);
            Assert.Equal(CallPremiumComputationMethod.CouponScaleDown, EnumUtils.enumDescriptionOf(description, typeof(CallPremiumComputationMethod)));
        }
    }
}
