namespace PluginArchitecture {
	using System;
	
	#region Adjustable Debt Property Name
	/// <summary>
	/// Properties that can be modified (scaled or replaced absolutely) by 
	/// <see cref="PluginArchitecture.AdjustmentConstraint"/> shaped
	/// constraints...
	/// </summary>
	/// <remarks>
	/// <para>NOTE!!!: THESE PROPERTIES MUST MATCH THE PROPERTIES NAMES FOR
	/// <see cref="PluginArchitecture.IDebtSet"/> PROPERTIES IDENTICALLY</para>
	/// </remarks>
	[Serializable]
	public enum AdjustableDebtPropertyName {
		/// <summary>
		/// No Property Specified
		/// </summary>
		None,
		/// <summary>
		/// <see cref="PluginArchitecture.AdjustableDebtPropertyName.CallPremiumAmount"/> property value
		/// </summary>
		CallPremiumAmount,
		/// <summary>
		/// <see cref="PluginArchitecture.AdjustableDebtPropertyName.CurrentPrincipal"/> property value
		/// </summary>
		CurrentPrincipal,
		/// <summary>
		/// <see cref="PluginArchitecture.AdjustableDebtPropertyName.Denomination"/> property value
		/// </summary>
		Denomination,
		/// <summary>
		/// <see cref="PluginArchitecture.AdjustableDebtPropertyName.FinalMaturityDate"/> property value
		/// </summary>
		FinalMaturityDate,
		/// <summary>
		/// <see cref="PluginArchitecture.AdjustableDebtPropertyName.FirstCallDate"/> property value
		/// </summary>
		FirstCallDate,
		/// <summary>
		/// <see cref="PluginArchitecture.AdjustableDebtPropertyName.FirstCouponDate"/> property value
		/// </summary>
		FirstCouponDate,
		/// <summary>
		/// <see cref="PluginArchitecture.AdjustableDebtPropertyName.FirstResetDate"/> property value
		/// </summary>
		FirstResetDate,
		/// <summary>
		/// <see cref="PluginArchitecture.AdjustableDebtPropertyName.InitialPrincipal"/> property value
		/// </summary>
		InitialPrincipal,
		/// <summary>
		/// <see cref="PluginArchitecture.AdjustableDebtPropertyName.InterestCompoundingFrequency"/> property value
		/// </summary>
		InterestCompoundingFrequency,
		/// <summary>
		/// <see cref="PluginArchitecture.AdjustableDebtPropertyName.InterestPaymentFrequency"/> property value
		/// </summary>
		InterestPaymentFrequency,
		/// <summary>
		/// <see cref="PluginArchitecture.AdjustableDebtPropertyName.InterestRate"/> property value
		/// </summary>
		InterestRate,
		/// <summary>
		/// <see cref="PluginArchitecture.AdjustableDebtPropertyName.InterestRateResetFrequency"/> property value
		/// </summary>
		InterestRateResetFrequency,
		/// <summary>
		/// <see cref="PluginArchitecture.AdjustableDebtPropertyName.IssueDate"/> property value
		/// </summary>
		IssueDate,
		/// <summary>
		/// <see cref="PluginArchitecture.AdjustableDebtPropertyName.LastCallDate"/> property value
		/// </summary>
		LastCallDate,
		/// <summary>
		/// <see cref="PluginArchitecture.AdjustableDebtPropertyName.LastResetDate"/> property value
		/// </summary>
		LastResetDate,
		/// <summary>
		/// <see cref="PluginArchitecture.AdjustableDebtPropertyName.MaturityDate"/> property value
		/// </summary>
		MaturityDate,
		/// <summary>
		/// <see cref="PluginArchitecture.AdjustableDebtPropertyName.MaturityDenomination"/> property value
		/// </summary>
		MaturityDenomination,
		/// <summary>
		/// <see cref="PluginArchitecture.AdjustableDebtPropertyName.MinimumCallAmount"/> property value
		/// </summary>
		MinimumCallAmount,
		/// <summary>
		/// <see cref="PluginArchitecture.AdjustableDebtPropertyName.MonthsToFirstCall"/> property value
		/// </summary>
		MonthsToFirstCall,
		/// <summary>
		/// <see cref="PluginArchitecture.AdjustableDebtPropertyName.RecordCallDate"/> property value
		/// </summary>
		RecordCallDate,
		/// <summary>
		/// <see cref="PluginArchitecture.AdjustableDebtPropertyName.Weight"/> property value
		/// </summary>
		Weight,
		/// <summary>
		/// <see cref="PluginArchitecture.AdjustableDebtPropertyName.IssueAmount"/> property value
		/// </summary>
		IssueAmount,
		/// <summary>
		/// <see cref="PluginArchitecture.AdjustableDebtPropertyName.StartingBalance"/> property value
		/// </summary>
		StartingBalance,
		/// <summary>
		/// <see cref="PluginArchitecture.AdjustableDebtPropertyName.DatedDate"/> property value
		/// </summary>
		DatedDate,
		/// <summary>
		/// <see cref="PluginArchitecture.AdjustableDebtPropertyName.StepCallDate"/> property value
		/// </summary>
		StepCallDate,
		/// <summary>
		/// <see cref="PluginArchitecture.AdjustableDebtPropertyName.OriginalParamount"/> property value
		/// </summary>
		OriginalParamount,
		/// <summary>
		/// <see cref="PluginArchitecture.AdjustableDebtPropertyName.CallMaturityDate"/> property value
		/// </summary>
		CallMaturityDate,
		/// <summary>
		/// <see cref="PluginArchitecture.AdjustableDebtPropertyName.TreasuryMaturity"/> property value
		/// </summary>
		TreasuryMaturity,
		/// <summary>
		/// <see cref="PluginArchitecture.AdjustableDebtPropertyName.RollActiveDate"/> property value
		/// </summary>
		RollActiveDate,
		/// <summary>
		/// <see cref="PluginArchitecture.AdjustableDebtPropertyName.MinimumYTM"/> property value
		/// </summary>
		MinimumYTM,
		/// <summary>
		/// <see cref="PluginArchitecture.AdjustableDebtPropertyName.RoundingFactor"/> property value
		/// </summary>
		RoundingFactor,
		/// <summary>
		/// <see cref="PluginArchitecture.AdjustableDebtPropertyName.CallTreasury"/> property value
		/// </summary>
		CallTreasury
	}	//	Adjustable Debt Property Name
	#endregion	//	Adjustable Debt Properties
}	//	namespace PluginArchitecture
