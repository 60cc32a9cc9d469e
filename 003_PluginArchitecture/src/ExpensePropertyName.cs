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
		StudySetID
	}	//	Expense Property Name...
	#endregion
}	//	namespace PluginArchitecture...
