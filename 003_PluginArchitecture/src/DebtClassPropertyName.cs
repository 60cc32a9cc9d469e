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
		Taxable,
		/// <summary>
		/// IDebtClass.Active Property Name
		/// </summary>
		Active,
		/// <summary>
		/// IDebtClass.AmortizationName Property Name
		/// </summary>
		AmortizationName,
		/// <summary>
		/// IDebtClass.Assignable Property Name
		/// </summary>
		Assignable,
		/// <summary>
		/// IDebtClass.BaseClassification Property Name
		/// </summary>
		BaseClassification,
		/// <summary>
		/// IDebtClass.BondLife Property Name
		/// </summary>
		BondLife,
		/// <summary>
		/// IDebtClass.BondLifeUnits Property Name
		/// </summary>
		BondLifeUnits,
		/// <summary>
		/// IDebtClass.BondRedemptionTypeID Property Name
		/// </summary>
		BondRedemptionTypeID,
		/// <summary>
		/// IDebtClass.CallMethodName Property Name
		/// </summary>
		CallMethodName,
		/// <summary>
		/// IDebtClass.CallTreasury Property Name
		/// </summary>
		CallTreasury,
		/// <summary>
		/// IDebtClass.CustomInterestPaymentFreq Property Name
		/// </summary>
		CustomInterestPaymentFreq,
		/// <summary>
		/// IDebtClass.DebtClassName Property Name
		/// </summary>
		DebtClassName,
		/// <summary>
		/// IDebtClass.Description Property Name
		/// </summary>
		Description,
		/// <summary>
		/// IDebtClass.ForwardRateTerm Property Name
		/// </summary>
		ForwardRateTerm,
		/// <summary>
		/// IDebtClass.InitialInterestRate Property Name
		/// </summary>
		InitialInterestRate,
		/// <summary>
		/// IDebtClass.InterestPaymentFreqTypeID Property Name
		/// </summary>
		InterestPaymentFreqTypeID,
		/// <summary>
		/// IDebtClass.InterestRate Property Name
		/// </summary>
		InterestRate,
		/// <summary>
		/// IDebtClass.LastUpdated Property Name
		/// </summary>
		LastUpdated,
		/// <summary>
		/// IDebtClass.LegacyFactor Property Name
		/// </summary>
		LegacyFactor,
		/// <summary>
		/// IDebtClass.Name Property Name
		/// </summary>
		Name,
		/// <summary>
		/// IDebtClass.Nickname Property Name
		/// </summary>
		Nickname,
		/// <summary>
		/// IDebtClass.Quantity Property Name
		/// </summary>
		Quantity,
		/// <summary>
		/// IDebtClass.RepayFromBalance Property Name
		/// </summary>
		RepayFromBalance,
		/// <summary>
		/// IDebtClass.RepaymentsName Property Name
		/// </summary>
		RepaymentsName,
		/// <summary>
		/// IDebtClass.RollForwardTable Property Name
		/// </summary>
		RollForwardTable,
		/// <summary>
		/// IDebtClass.RoundingFactor Property Name
		/// </summary>
		RoundingFactor,
		/// <summary>
		/// IDebtClass.SinkFirstPayPeriod Property Name
		/// </summary>
		SinkFirstPayPeriod,
		/// <summary>
		/// IDebtClass.SinkFreqPayPeriod Property Name
		/// </summary>
		SinkFreqPayPeriod,
		/// <summary>
		/// IDebtClass.SinkingFundPercIssue Property Name
		/// </summary>
		SinkingFundPercIssue,
		/// <summary>
		/// IDebtClass.SinkingFundQuantity Property Name
		/// </summary>
		SinkingFundQuantity,
		/// <summary>
		/// IDebtClass.SinkingFundType Property Name
		/// </summary>
		SinkingFundType,
		/// <summary>
		/// IDebtClass.StartDate Property Name
		/// </summary>
		StartDate,
		/// <summary>
		/// IDebtClass.Treasury Property Name
		/// </summary>
		Treasury
	}	//	DebtClassPropertyName...
}	//	namespace PluginArchitecture...
