namespace PluginArchitecture {
	using System;
	
	/// <summary>
	/// These member names match property names, so they are used as property keys and must not be
	/// renamed alone.
	/// </summary>
	[Serializable]
	public enum DebtClassPropertyName {
		/// <summary>
		/// No Debt Class Property Specified
		/// </summary>
		None,
		/// <summary>
		/// IDebtClass.AmortizationRedemptionType Property Name
		/// </summary>
		AmortizationRedemptionType,
		/// <summary>
		/// IDebtClass.BondClassification Property Name
		/// </summary>
		BondClassification,
		/// <summary>
		/// IDebtClass.Callability Property Name
		/// </summary>
		Callability,
		/// <summary>
		/// IDebtClass.CallPremiumComputationMethod Property Name
		/// </summary>
		CallPremiumComputationMethod,
		/// <summary>
		/// IDebtClass.CallRedemptionType Property Name
		/// </summary>
		CallRedemptionType,
		/// <summary>
		/// IDebtClass.DayCountMethod Property Name
		/// </summary>
		DayCountMethod,
		/// <summary>
		/// IDebtClass.DebtClassID Property Name
		/// </summary>
		DebtClassID,
		/// <summary>
		/// IDebtClass.InterestCompoundingFrequency Property Name
		/// </summary>
		InterestCompoundingFrequency,
		/// <summary>
		/// IDebtClass.InterestPaymentCalculationMethod Property Name
		/// </summary>
		InterestPaymentCalculationMethod,
		/// <summary>
		/// IDebtClass.InterestPayOption Property Name
		/// </summary>
		InterestPayOption,
		/// <summary>
		/// IDebtClass.InterestPaymentFrequency Property Name
		/// </summary>
		InterestPaymentFrequency,
		/// <summary>
		/// IDebtClass.InterestRateForwardTable Property Name
		/// </summary>
		InterestRateForwardTable,
		/// <summary>
		/// IDebtClass.InterestRateResetFrequency Property Name
		/// </summary>
		InterestRateResetFrequency,
		/// <summary>
		/// IDebtClass.InterestRateSpreadTable Property Name
		/// </summary>
		InterestRateSpreadTable,
		/// <summary>
		/// IDebtClass.LegacyBondType Property Name
		/// </summary>
		LegacyBondType,
		/// <summary>
		/// IDebtClass.MinimumCallAmount Property Name
		/// </summary>
		MinimumCallAmount,
		/// <summary>
		/// IDebtClass.MonthsToFirstCall Property Name
		/// </summary>
		MonthsToFirstCall,
		/// <summary>
		/// IDebtClass.PartialCallAllowed Property Name
		/// </summary>
		PartialCallAllowed,
		/// <summary>
		/// IDebtClass.RecordCallDate Property Name
		/// </summary>
		RecordCallDate,
		/// <summary>
		/// IDebtClass.RequiredForward Property Name
		/// </summary>
		RequiredForward,
		/// <summary>
		/// IDebtClass.Rollability Property Name
		/// </summary>
		Rollability,
		/// <summary>
		/// IDebtClass.RollClass Property Name
		/// </summary>
		RollClass,
		/// <summary>
		/// IDebtClass.Taxable Property Name
		/// </summary>
		Taxable
	}	//	DebtClassPropertyName...
}	//	namespace PluginArchitecture...
