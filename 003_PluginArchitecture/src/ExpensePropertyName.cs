namespace PluginArchitecture {
	using System;
	
	#region Expense Property Name
	/// <summary>
	/// Expense Properties Collection
	/// </summary>
	[Serializable]
	public enum ExpensePropertyName {
		/// <summary>
		/// None
		/// </summary>
		None,
		/// <summary>
		/// AdjustmentAmount
		/// </summary>
		AdjustmentAmount,
		/// <summary>
		/// AdjustmentName
		/// </summary>
		AdjustmentName,
		/// <summary>
		/// BusinessLine
		/// </summary>
		BusinessLine,
		/// <summary>
		/// ComponentName
		/// </summary>
		ComponentName,
		/// <summary>
		/// DayCountMethod
		/// </summary>
		DayCountMethod,
		/// <summary>
		/// ExpenseID
		/// </summary>
		ExpenseID,
		/// <summary>
		/// ExpenseClassification
		/// </summary>
		ExpenseClassification,
		/// <summary>
		/// FirstCouponDate
		/// </summary>
		FirstCouponDate,
		/// <summary>
		/// InterestPaymentFrequency
		/// </summary>
		InterestPaymentFrequency,
		/// <summary>
		/// IssuerName
		/// </summary>
		IssuerName,
		/// <summary>
		/// IssueDate
		/// </summary>
		IssueDate,
		/// <summary>
		/// MaturityDate
		/// </summary>
		MaturityDate,
		/// <summary>
		/// PaymentDate
		/// </summary>
		PaymentDate,
		/// <summary>
		/// SeriesName
		/// </summary>
		SeriesName,
		/// <summary>
		/// StudySetID
		/// </summary>
		StudySetID,
		/// <summary>
		/// AmountEffectiveDate
		/// </summary>
		AmountEffectiveDate,
		/// <summary>
		/// ApprovalDate
		/// </summary>
		ApprovalDate,
		/// <summary>
		/// CalculationDate
		/// </summary>
		CalculationDate,
		/// <summary>
		/// Category
		/// </summary>
		Category,
		/// <summary>
		/// CurrentInterestRate
		/// </summary>
		CurrentInterestRate,
		/// <summary>
		/// DebtClassName
		/// </summary>
		DebtClassName,
		/// <summary>
		/// EndDate
		/// </summary>
		EndDate,
		/// <summary>
		/// ExpenseType
		/// </summary>
		ExpenseType,
		/// <summary>
		/// ExpenseYear
		/// </summary>
		ExpenseYear,
		/// <summary>
		/// Feeder
		/// </summary>
		Feeder,
		/// <summary>
		/// FileImportDate
		/// </summary>
		FileImportDate,
		/// <summary>
		/// FiscalYearModel
		/// </summary>
		FiscalYearModel,
		/// <summary>
		/// Indicator
		/// </summary>
		Indicator,
		/// <summary>
		/// InterestRateType
		/// </summary>
		InterestRateType,
		/// <summary>
		/// InterestType
		/// </summary>
		InterestType,
		/// <summary>
		/// LastUser
		/// </summary>
		LastUser,
		/// <summary>
		/// LastWrite
		/// </summary>
		LastWrite,
		/// <summary>
		/// LegacyFactor
		/// </summary>
		LegacyFactor,
		/// <summary>
		/// Lender
		/// </summary>
		Lender,
		/// <summary>
		/// MethodologyName
		/// </summary>
		MethodologyName,
		/// <summary>
		/// PostingDate
		/// </summary>
		PostingDate,
		/// <summary>
		/// PrincipalDueDate
		/// </summary>
		PrincipalDueDate,
		/// <summary>
		/// PrincipalRate
		/// </summary>
		PrincipalRate,
		/// <summary>
		/// PrincipalTotal
		/// </summary>
		PrincipalTotal,
		/// <summary>
		/// Scope
		/// </summary>
		Scope,
		/// <summary>
		/// ScopeBeginDate
		/// </summary>
		ScopeBeginDate,
		/// <summary>
		/// ScopeEndDate
		/// </summary>
		ScopeEndDate,
		/// <summary>
		/// Segment
		/// </summary>
		Segment,
		/// <summary>
		/// SourceID
		/// </summary>
		SourceID,
		/// <summary>
		/// StartDate
		/// </summary>
		StartDate,
		/// <summary>
		/// State
		/// </summary>
		State,
		/// <summary>
		/// YearlyExpenseAmount
		/// </summary>
		YearlyExpenseAmount
	}	//	Expense Property Name...
	#endregion
}	//	namespace PluginArchitecture...
