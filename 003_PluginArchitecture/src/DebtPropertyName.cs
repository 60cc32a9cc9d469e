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
		[Description("Variable Rate Schedule")]VariableRateSchedule,
		/// <summary>
		/// DebtInfo.Name Property Name
		/// </summary>
		[Description("Name")]Name,
		/// <summary>
		/// DebtInfo.Nickname Property Name
		/// </summary>
		[Description("Nickname")]Nickname,
		/// <summary>
		/// DebtInfo.Active Property Name
		/// </summary>
		[Description("Active")]Active,
		/// <summary>
		/// DebtInfo.Weight Property Name
		/// </summary>
		[Description("Weight")]Weight,
		/// <summary>
		/// DebtInfo.RepaymentsMethod Property Name
		/// </summary>
		[Description("Repayments Method")]RepaymentsMethod,
		/// <summary>
		/// DebtInfo.AmortizationMethod Property Name
		/// </summary>
		[Description("Amortization Method")]AmortizationMethod,
		/// <summary>
		/// DebtInfo.StartingBalance Property Name
		/// </summary>
		[Description("Starting Balance")]StartingBalance,
		/// <summary>
		/// DebtInfo.Treasury Property Name
		/// </summary>
		[Description("Treasury")]Treasury,
		/// <summary>
		/// DebtInfo.TreasuryMaturity Property Name
		/// </summary>
		[Description("Treasury Maturity")]TreasuryMaturity,
		/// <summary>
		/// DebtInfo.CallMaturityDate Property Name
		/// </summary>
		[Description("Call Maturity Date")]CallMaturityDate,
		/// <summary>
		/// DebtInfo.CallMethodName Property Name
		/// </summary>
		[Description("Call Method Name")]CallMethodName,
		/// <summary>
		/// DebtInfo.MinimumYTM Property Name
		/// </summary>
		[Description("Minimum YTM")]MinimumYTM,
		/// <summary>
		/// DebtInfo.RoundingFactor Property Name
		/// </summary>
		[Description("Rounding Factor")]RoundingFactor,
		/// <summary>
		/// DebtInfo.CallTreasury Property Name
		/// </summary>
		[Description("Call Treasury")]CallTreasury,
		/// <summary>
		/// DebtInfo.ForwardRateTerm Property Name
		/// </summary>
		[Description("Forward Rate Term")]ForwardRateTerm,
		/// <summary>
		/// DebtInfo.Roll Property Name
		/// </summary>
		[Description("Roll")]Roll,
		/// <summary>
		/// DebtInfo.StepCallDate Property Name
		/// </summary>
		[Description("Step Call Date")]StepCallDate,
		/// <summary>
		/// DebtInfo.DatedDate Property Name
		/// </summary>
		[Description("Dated Date")]DatedDate,
		/// <summary>
		/// DebtInfo.IssueAmount Property Name
		/// </summary>
		[Description("Issue Amount")]IssueAmount,
		/// <summary>
		/// DebtInfo.OriginalParamount Property Name
		/// </summary>
		[Description("Original Paramount")]OriginalParamount,
		/// <summary>
		/// DebtInfo.RollActiveDate Property Name
		/// </summary>
		[Description("Roll Active Date")]RollActiveDate,
		/// <summary>
		/// DebtInfo.RollForwardTable Property Name
		/// </summary>
		[Description("Roll Forward Table")]RollForwardTable,
		/// <summary>
		/// DebtInfo.RollInterestDataTable Property Name
		/// </summary>
		[Description("Roll Interest Data Table")]RollInterestDataTable,
		/// <summary>
		/// DebtInfo.RollNote Property Name
		/// </summary>
		[Description("Roll Note")]RollNote,
		/// <summary>
		/// DebtInfo.AssignableToProject Property Name
		/// </summary>
		[Description("Assignable To Project")]AssignableToProject,
		/// <summary>
		/// DebtInfo.NumberOfAssignableBonds Property Name
		/// </summary>
		[Description("Number Of Assignable Bonds")]NumberOfAssignableBonds,
		/// <summary>
		/// DebtInfo.ProhibitionYears Property Name
		/// </summary>
		[Description("Prohibition Years")]ProhibitionYears,
		/// <summary>
		/// DebtInfo.StatusChange Property Name
		/// </summary>
		[Description("Status Change")]StatusChange,
		/// <summary>
		/// DebtInfo.CallDataTable Property Name
		/// </summary>
		[Description("Call Data Table")]CallDataTable,
		/// <summary>
		/// DebtInfo.InterestDataTable Property Name
		/// </summary>
		[Description("Interest Data Table")]InterestDataTable,
		/// <summary>
		/// DebtInfo.BlockedPayments Property Name
		/// </summary>
		[Description("Blocked Payments")]BlockedPayments,
		/// <summary>
		/// DebtInfo.InterestMethodID Property Name
		/// </summary>
		[Description("Interest Method ID")]InterestMethodID,
		/// <summary>
		/// DebtInfo.ForwardRateDate Property Name
		/// </summary>
		[Description("Forward Rate Date")]ForwardRateDate,
		/// <summary>
		/// DebtInfo.Issuer Property Name
		/// </summary>
		[Description("Issuer")]Issuer,
		/// <summary>
		/// DebtInfo.CUSIP Property Name
		/// </summary>
		[Description("CUSIP")]CUSIP,
		/// <summary>
		/// DebtInfo.AllowCall Property Name
		/// </summary>
		[Description("Allow Call")]AllowCall,
		/// <summary>
		/// DebtInfo.ParentDebtClassAggregator Property Name
		/// </summary>
		[Description("Parent Debt Class Aggregator")]ParentDebtClassAggregator,
		/// <summary>
		/// DebtInfo.InterestCalculationStartDate Property Name
		/// </summary>
		[Description("Interest Calculation Start Date")]InterestCalculationStartDate,
		/// <summary>
		/// DebtInfo.InterestCalculationEndDate Property Name
		/// </summary>
		[Description("Interest Calculation End Date")]InterestCalculationEndDate,
		/// <summary>
		/// DebtInfo.RateForwardID Property Name
		/// </summary>
		[Description("Rate Forward ID")]RateForwardID,
		/// <summary>
		/// DebtInfo.RateSpreadID Property Name
		/// </summary>
		[Description("Rate Spread ID")]RateSpreadID,
		/// <summary>
		/// DebtInfo.StudySetBondID Property Name
		/// </summary>
		[Description("Study Set Bond ID")]StudySetBondID,
		/// <summary>
		/// DebtInfo.BondCount Property Name
		/// </summary>
		[Description("Bond Count")]BondCount,
		/// <summary>
		/// DebtInfo.RunID Property Name
		/// </summary>
		[Description("Run ID")]RunID,
		/// <summary>
		/// DebtInfo.InterestScheduleModel Property Name
		/// </summary>
		[Description("Interest Schedule Model")]InterestScheduleModel,
		/// <summary>
		/// DebtInfo.CallPremiumExpirationDate Property Name
		/// </summary>
		[Description("Call Premium Expiration Date")]CallPremiumExpirationDate,
		/// <summary>
		/// DebtInfo.AmortType Property Name
		/// </summary>
		[Description("Amort Type")]AmortType,
		/// <summary>
		/// DebtInfo.ProgramName Property Name
		/// </summary>
		[Description("Program Name")]ProgramName,
		/// <summary>
		/// DebtInfo.BondYear Property Name
		/// </summary>
		[Description("Bond Year")]BondYear,
		/// <summary>
		/// DebtInfo.Term Property Name
		/// </summary>
		[Description("Term")]Term,
		/// <summary>
		/// DebtInfo.CallType Property Name
		/// </summary>
		[Description("Call Type")]CallType,
		/// <summary>
		/// DebtInfo.CallDate Property Name
		/// </summary>
		[Description("Call Date")]CallDate,
		/// <summary>
		/// DebtInfo.RollYear Property Name
		/// </summary>
		[Description("Roll Year")]RollYear,
		/// <summary>
		/// DebtInfo.HistApprovalDate Property Name
		/// </summary>
		[Description("Hist Approval Date")]HistApprovalDate,
		/// <summary>
		/// DebtInfo.Rolled Property Name
		/// </summary>
		[Description("Rolled")]Rolled,
		/// <summary>
		/// DebtInfo.Spread Property Name
		/// </summary>
		[Description("Spread")]Spread,
		/// <summary>
		/// DebtInfo.IncludedInEstimating Property Name
		/// </summary>
		[Description("Included In Estimating")]IncludedInEstimating,
		/// <summary>
		/// DebtInfo.SpreadTableUsageIndicator Property Name
		/// </summary>
		[Description("Spread Table Usage Indicator")]SpreadTableUsageIndicator,
		/// <summary>
		/// DebtInfo.RateType Property Name
		/// </summary>
		[Description("Rate Type")]RateType,
		/// <summary>
		/// DebtInfo.FirstAmortizationDate Property Name
		/// </summary>
		[Description("First Amortization Date")]FirstAmortizationDate,
		/// <summary>
		/// DebtInfo.ClientBondID Property Name
		/// </summary>
		[Description("Client Bond ID")]ClientBondID,
		/// <summary>
		/// DebtInfo.TwelveDigitCUSIP Property Name
		/// </summary>
		[Description("Twelve Digit CUSIP")]TwelveDigitCUSIP,
		/// <summary>
		/// DebtInfo.UnderlyingCohortDate Property Name
		/// </summary>
		[Description("Underlying Cohort Date")]UnderlyingCohortDate,
		/// <summary>
		/// DebtInfo.SecondArbitrageDate Property Name
		/// </summary>
		[Description("Second Arbitrage Date")]SecondArbitrageDate,
		/// <summary>
		/// DebtInfo.CapitalizedInterestDate Property Name
		/// </summary>
		[Description("Capitalized Interest Date")]CapitalizedInterestDate,
		/// <summary>
		/// DebtInfo.NextCouponDate Property Name
		/// </summary>
		[Description("Next Coupon Date")]NextCouponDate,
		/// <summary>
		/// DebtInfo.NextPrincipalDate Property Name
		/// </summary>
		[Description("Next Principal Date")]NextPrincipalDate
	}	//	enum
}	//	namespace PluginArchitecture
