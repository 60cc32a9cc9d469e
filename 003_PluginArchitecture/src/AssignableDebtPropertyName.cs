namespace PluginArchitecture {
	using System;
	
	#region Assignable Debt Property Name
	/// <summary>
	/// Properties that can be assigned a specific value by 
	/// <see cref="PluginArchitecture.AssignmentConstraint"/> properties
	/// </summary>
	/// <remarks>
	/// <para>NOTE!!!: THESE PROPERTIES MUST MATCH THE PROPERTIES NAMES FOR
	/// <see cref="PluginArchitecture.IDebtSet"/> PROPERTIES IDENTICALLY</para>
	/// </remarks>
	[Serializable]
	public enum AssignableDebtPropertyName {
		/// <summary>
		/// No Property Specified
		/// </summary>
		None,
		/// <summary>
		/// <see cref="PluginArchitecture.AssignableDebtPropertyName.AmortizationRedemptionType"/> property value
		/// </summary>
		AmortizationRedemptionType,
		/// <summary>
		/// <see cref="PluginArchitecture.AssignableDebtPropertyName.Callability"/> property value
		/// </summary>
		Callability,
		/// <summary>
		/// <see cref="PluginArchitecture.AssignableDebtPropertyName.CallPremiumAmount"/> property value
		/// </summary>
		CallPremiumAmount,
		/// <summary>
		/// <see cref="PluginArchitecture.AssignableDebtPropertyName.CallPremiumComputationMethod"/> property value
		/// </summary>
		CallPremiumComputationMethod,
		/// <summary>
		/// <see cref="PluginArchitecture.AssignableDebtPropertyName.CallRedemptionType"/> property value
		/// </summary>
		CallRedemptionType,
		/// <summary>
		/// <see cref="PluginArchitecture.AssignableDebtPropertyName.DayCountMethod"/> property value
		/// </summary>
		DayCountMethod,
		/// <summary>
		/// <see cref="PluginArchitecture.AssignableDebtPropertyName.Denomination"/> property value
		/// </summary>
		Denomination,
		/// <summary>
		/// <see cref="PluginArchitecture.AssignableDebtPropertyName.InterestCompoundingFrequency"/> property value
		/// </summary>
		InterestCompoundingFrequency,
		/// <summary>
		/// <see cref="PluginArchitecture.AssignableDebtPropertyName.InterestPaymentCalculationMethod"/> property value
		/// </summary>
		InterestPaymentCalculationMethod,
		/// <summary>
		/// <see cref="PluginArchitecture.AssignableDebtPropertyName.InterestPayOption"/> property value
		/// </summary>
		InterestPayOption,
		/// <summary>
		/// <see cref="PluginArchitecture.AssignableDebtPropertyName.InterestPaymentFrequency"/> property value
		/// </summary>
		InterestPaymentFrequency,
		/// <summary>
		/// <see cref="PluginArchitecture.AssignableDebtPropertyName.InterestRate"/> property value
		/// </summary>
		InterestRate,
		/// <summary>
		/// <see cref="PluginArchitecture.AssignableDebtPropertyName.InterestRateResetFrequency"/> property value
		/// </summary>
		InterestRateResetFrequency,
		/// <summary>
		/// <see cref="PluginArchitecture.AssignableDebtPropertyName.FinalMaturityDate"/> property value
		/// </summary>
		FinalMaturityDate,
		/// <summary>
		/// <see cref="PluginArchitecture.AssignableDebtPropertyName.FirstCallDate"/> property value
		/// </summary>
		FirstCallDate,
		/// <summary>
		/// <see cref="PluginArchitecture.AssignableDebtPropertyName.FirstCouponDate"/> property value
		/// </summary>
		FirstCouponDate,
		/// <summary>
		/// <see cref="PluginArchitecture.AssignableDebtPropertyName.FirstResetDate"/> property value
		/// </summary>
		FirstResetDate,
		/// <summary>
		/// <see cref="PluginArchitecture.AssignableDebtPropertyName.LastCallDate"/> property value
		/// </summary>
		LastCallDate,
		/// <summary>
		/// <see cref="PluginArchitecture.AssignableDebtPropertyName.LastResetDate"/> property value
		/// </summary>
		LastResetDate,
		/// <summary>
		/// <see cref="PluginArchitecture.AssignableDebtPropertyName.LegacyBondType"/> property value
		/// </summary>
		LegacyBondType,
		/// <summary>
		/// <see cref="PluginArchitecture.AssignableDebtPropertyName.MaturityDenomination"/> property value
		/// </summary>
		MaturityDenomination,
		/// <summary>
		/// <see cref="PluginArchitecture.AssignableDebtPropertyName.MinimumCallAmount"/> property value
		/// </summary>
		MinimumCallAmount,
		/// <summary>
		/// <see cref="PluginArchitecture.AssignableDebtPropertyName.MonthsToFirstCall"/> property value
		/// </summary>
		MonthsToFirstCall,
		/// <summary>
		/// <see cref="PluginArchitecture.AssignableDebtPropertyName.PartialCallAllowed"/> property value
		/// </summary>
		PartialCallAllowed,
		/// <summary>
		/// <see cref="PluginArchitecture.AssignableDebtPropertyName.RecordCallDate"/> property value
		/// </summary>
		RecordCallDate,
		/// <summary>
		/// <see cref="PluginArchitecture.AssignableDebtPropertyName.RequiredForward"/> property value
		/// </summary>
		RequiredForward,
		/// <summary>
		/// <see cref="PluginArchitecture.AssignableDebtPropertyName.Rollability"/> property value
		/// </summary>
		Rollability,
		/// <summary>
		/// <see cref="PluginArchitecture.AssignableDebtPropertyName.Name"/> property value
		/// </summary>
		Name,
		/// <summary>
		/// <see cref="PluginArchitecture.AssignableDebtPropertyName.Active"/> property value
		/// </summary>
		Active,
		/// <summary>
		/// <see cref="PluginArchitecture.AssignableDebtPropertyName.Weight"/> property value
		/// </summary>
		Weight,
		/// <summary>
		/// <see cref="PluginArchitecture.AssignableDebtPropertyName.RepaymentsMethod"/> property value
		/// </summary>
		RepaymentsMethod,
		/// <summary>
		/// <see cref="PluginArchitecture.AssignableDebtPropertyName.AmortizationMethod"/> property value
		/// </summary>
		AmortizationMethod,
		/// <summary>
		/// <see cref="PluginArchitecture.AssignableDebtPropertyName.BondClassification"/> property value
		/// </summary>
		BondClassification,
		/// <summary>
		/// <see cref="PluginArchitecture.AssignableDebtPropertyName.StartingBalance"/> property value
		/// </summary>
		StartingBalance,
		/// <summary>
		/// <see cref="PluginArchitecture.AssignableDebtPropertyName.Treasury"/> property value
		/// </summary>
		Treasury,
		/// <summary>
		/// <see cref="PluginArchitecture.AssignableDebtPropertyName.MaturityDate"/> property value
		/// </summary>
		MaturityDate,
		/// <summary>
		/// <see cref="PluginArchitecture.AssignableDebtPropertyName.DatedDate"/> property value
		/// </summary>
		DatedDate,
		/// <summary>
		/// <see cref="PluginArchitecture.AssignableDebtPropertyName.StepCallDate"/> property value
		/// </summary>
		StepCallDate,
		/// <summary>
		/// <see cref="PluginArchitecture.AssignableDebtPropertyName.CallMaturityDate"/> property value
		/// </summary>
		CallMaturityDate,
		/// <summary>
		/// <see cref="PluginArchitecture.AssignableDebtPropertyName.TreasuryMaturity"/> property value
		/// </summary>
		TreasuryMaturity,
		/// <summary>
		/// <see cref="PluginArchitecture.AssignableDebtPropertyName.CallMethodName"/> property value
		/// </summary>
		CallMethodName,
		/// <summary>
		/// <see cref="PluginArchitecture.AssignableDebtPropertyName.MinimumYTM"/> property value
		/// </summary>
		MinimumYTM,
		/// <summary>
		/// <see cref="PluginArchitecture.AssignableDebtPropertyName.RoundingFactor"/> property value
		/// </summary>
		RoundingFactor,
		/// <summary>
		/// <see cref="PluginArchitecture.AssignableDebtPropertyName.CallTreasury"/> property value
		/// </summary>
		CallTreasury,
		/// <summary>
		/// <see cref="PluginArchitecture.AssignableDebtPropertyName.ForwardRateTerm"/> property value
		/// </summary>
		ForwardRateTerm,
		/// <summary>
		/// <see cref="PluginArchitecture.AssignableDebtPropertyName.Roll"/> property value
		/// </summary>
		Roll
	}	//	Assignable Debt Property Name
	#endregion	//	Assignable Debt Properties Names
}	//	namespace PluginArchitecture
