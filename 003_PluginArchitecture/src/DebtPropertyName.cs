namespace PluginArchitecture {
	using System;
	using System.ComponentModel;
	
	/// <summary>
	/// Enum containing the set of "standard" debt properties
	/// </summary>
	[Serializable]
	public enum DebtPropertyName {
		/// <summary>
		/// No Debt Property Specified
		/// </summary>
		None,
		/// <summary>
		/// DebtInfo.AmortizationRedemptionType Property Name
		/// </summary>
		[Description("Amortization Redemption Type")]AmortizationRedemptionType,
		/// <summary>
		/// DebtInfo.BondClassification Property Name
		/// </summary>
		[Description("Bond Classification")]BondClassification,
		/// <summary>
		/// DebtInfo.BondID Property Name
		/// </summary>
		[Description("Bond ID")]BondID,
		/// <summary>
		/// DebtInfo.BondTimeline Property Name
		/// </summary>
		[Description("Bond Timeline")]BondTimeline,
		/// <summary>
		/// DebtInfo.BondType Property Name
		/// </summary>
		[Description("Bond Type")]BondType,
		/// <summary>
		/// DebtInfo.BusinessLine Property Name
		/// </summary>
		[Description("Business Line")]BusinessLine,
		/// <summary>
		/// DebtInfo.Callability Property Name
		/// </summary>
		[Description("Callability")]Callability,
		/// <summary>
		/// DebtInfo.CallPremiumAmount Property Name
		/// </summary>
		[Description("Call Premium")]CallPremiumAmount,
		/// <summary>
		/// DebtInfo.CallPremiumComputationMethod Property Name
		/// </summary>
		[Description("Call Premium Computation Method")]CallPremiumComputationMethod,
		/// <summary>
		/// DebtInfo.CallRedemptionType Property Name
		/// </summary>
		[Description("Call Redemption Type")]CallRedemptionType,
		/// <summary>
		/// DebtInfo.DebtClassName Property Name
		/// </summary>
		[Description("Class")]Class,
		/// <summary>
		/// DebtInfo.ComponentName Property Name
		/// </summary>
		[Description("Component Name")]ComponentName,
		/// <summary>
		/// DebtInfo.CurrentPrincipal Property Name
		/// </summary>
		[Description("Current Principal")]CurrentPrincipal,
		/// <summary>
		/// DebtInfo.DayCountMethod Property Name
		/// </summary>
		[Description("Daycount Method")]DayCountMethod,
		/// <summary>
		/// DebtInfo.DeliveryDate Property Name
		/// </summary>
		[Description("Delivery Date")]DeliveryDate,
		/// <summary>
		/// DebtInfo.Denomination Property Name
		/// </summary>
		[Description("Denomination")]Denomination,
		/// <summary>
		/// DebtInfo.InitialPrincipal Property Name
		/// </summary>
		[Description("Initial Principal")]InitialPrincipal,
		/// <summary>
		/// DebtInfo.InterestPaymentAmount Property Name
		/// </summary>
		[Description("InterestPaymentAmount")]InterestPaymentAmount,
		/// <summary>
		/// DebtInfo.InterestPaymentCalculationMethod Property Name
		/// </summary>
		[Description("Interest Payment Calculation Method")]InterestPaymentCalculationMethod,
		/// <summary>
		/// DebtInfo.InterestPaymentDate Property Name
		/// </summary>
		[Description("Interest Payment Date")]InterestPaymentDate,
		/// <summary>
		/// DebtInfo.InterestPaymentFrequency Property Name
		/// </summary>
		[Description("Interest Payment Frequency")]InterestPaymentFrequency,
		/// <summary>
		/// DebtInfo.InterestPayOption Property Name
		/// </summary>
		[Description("Interest Payment Option")]InterestPayOption,
		/// <summary>
		/// DebtInfo.InterestRate Property Name
		/// </summary>
		[Description("Interest Rate")]InterestRate,
		/// <summary>
		/// DebtInfo.InterestCompoundingFrequency Property Name
		/// </summary>
		[Description("Interest Compounding Frequency")]InterestCompoundingFrequency,
		/// <summary>
		/// DebtInfo.InterestRateForwardTable Property Name
		/// </summary>
		[Description("Interest Rate Forward Table")]InterestRateForwardTable,
		/// <summary>
		/// DebtInfo.InterestRateResetFrequency Property Name
		/// </summary>
		[Description("Interest Rate Reset Frequency")]InterestRateResetFrequency,
		/// <summary>
		/// DebtInfo.InterestRateSpreadTable Property Name
		/// </summary>
		[Description("Interest Rate Spread Table")]InterestRateSpreadTable,
		/// <summary>
		/// DebtInfo.IssuerName Property Name
		/// </summary>
		[Description("Issuer Name")]IssuerName,
		/// <summary>
		/// DebtInfo.IssueDate Property Name
		/// </summary>
		[Description("Issue Date")]IssueDate,
		/// <summary>
		/// DebtInfo.FinalMaturityDate Property Name
		/// </summary>
		[Description("Final Maturity Date")]FinalMaturityDate,
		/// <summary>
		/// DebtInfo.FirstCallDate Property Name
		/// </summary>
		[Description("First Call Date")]FirstCallDate,
		/// <summary>
		/// DebtInfo.FirstCouponDate Property Name
		/// </summary>
		[Description("First Coupon Date")]FirstCouponDate,
		/// <summary>
		/// DebtInfo.FirstResetDate Property Name
		/// </summary>
		[Description("First Reset Date")]FirstResetDate,
		/// <summary>
		/// DebtInfo.LastCallDate Property Name
		/// </summary>
		[Description("Last Call Date")]LastCallDate,
		/// <summary>
		/// DebtInfo.LastResetDate Property Name
		/// </summary>
		[Description("Last Reset Date")]LastResetDate,
		/// <summary>
		/// DebtInfo.LegacyBondType Property Name
		/// </summary>
		[Description("Legacy Bond Type")]LegacyBondType,
		/// <summary>
		/// DebtInfo.MaturityDate Property Name
		/// </summary>
		[Description("Maturity Date")]MaturityDate,
		/// <summary>
		/// DebtInfo.MaturityDenomination Property Name
		/// </summary>
		[Description("Maturity Denomination")]MaturityDenomination,
		/// <summary>
		/// DebtInfo.MinimumCallAmount Property Name
		/// </summary>
		[Description("Minimum Call Amount")]MinimumCallAmount,
		/// <summary>
		/// DebtInfo.MonthsToFirstCall Property Name
		/// </summary>
		[Description("Months To First Call")]MonthsToFirstCall,
		/// <summary>
		/// DebtInfo.PartialCallAllowed Property Name
		/// </summary>
		[Description("Partial Call Allowed")]PartialCallAllowed,
		/// <summary>
		/// DebtInfo.PaymentPlanInd Property Name
		/// </summary>
		[Description("Payment Plan Ind")]PaymentPlanInd,
		/// <summary>
		/// DebtInfo.Project Property Name
		/// </summary>
		[Description("Project")]Project,
		/// <summary>
		/// DebtInfo.ProjectName Property Name
		/// </summary>
		[Description("Project Name")]ProjectName,
		/// <summary>
		/// DebtInfo.RecordCallDate Property Name
		/// </summary>
		[Description("Record Call Date")]RecordCallDate,
		/// <summary>
		/// DebtInfo.RefinanceConversionDate Property Name
		/// </summary>
		[Description("Refinance Conversion Date")]RefinanceConversionDate,
		/// <summary>
		/// DebtInfo.RequiredForward Property Name
		/// </summary>
		[Description("Required Forward")]RequiredForward,
		/// <summary>
		/// DebtInfo.Rollability Property Name
		/// </summary>
		[Description("Rollability")]Rollability,
		/// <summary>
		/// DebtInfo.RollClass Property Name
		/// </summary>
		[Description("Roll Class")]RollClass,
		/// <summary>
		/// DebtInfo.RollRate Property Name
		/// </summary>
		[Description("Roll Rate")]RollRate,
		/// <summary>
		/// DebtInfo.SerialNumber Property Name
		/// </summary>
		[Description("Serial Number")]SerialNumber,
		/// <summary>
		/// DebtInfo.SeriesName Property Name
		/// </summary>
		[Description("Series Name")]SeriesName,
		/// <summary>
		/// DebtInfo.SetID Property Name
		/// </summary>
		[Description("Set ID")]SetID,
		/// <summary>
		/// DebtInfo.Taxable Property Name
		/// </summary>
		[Description("Taxable")]Taxable,
		/// <summary>
		/// DebtInfo.VariableRateSchedule Property Name
		/// </summary>
		[Description("Variable Rate Schedule")]VariableRateSchedule
	}	//	enum
}	//	namespace PluginArchitecture
