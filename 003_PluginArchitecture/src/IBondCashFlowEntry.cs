/*
 * Defines one bond cash flow row identified by bond, set, serial number and fiscal year, holding
 * amortization, interest, call, principal and premium or discount amounts as decimals.
 */
namespace PluginArchitecture {
	using System.Collections.Generic;
	using System.Data.SqlClient;
	
	#region Cashflow entry Interface
	public interface IBondCashflowEntry {
		int BondID {
			get;
			set;
		}
		int SetID {
			get;
			set;
		}
		string SerialNumber {
			get;
			set;
		}
		int FiscalYearDate {
			get;
			set;
		}
		decimal AmortizationAmount {
			get;
			set;
		}
		decimal InterestPaymentAmount {
			get;
			set;
		}
		decimal CallAmount {
			get;
			set;
		}
		decimal CallCost {
			get;
			set;
		}
		decimal PrincipalRemaining {
			get;
			set;
		}
		decimal FractionalInterestExpense {
			get;
			set;
		}
		decimal InterestRate {
			get;
			set;
		}
		decimal Premium_Discount {
			get;
			set;
		}

		/// <summary>
		/// Exposed as a settable mutable dictionary keyed by int, so callers may replace it whole
		/// or edit it in place.
		/// </summary>
		Dictionary<int, decimal> MakeWholeRateCurve {
			get;
			set;
		}
		decimal NPVMakeWholeRate {
			get;
			set;
		}
	}	//	Bond Cashflow Entry Interface
	#endregion	//	CashflowEntryInterface
}	//	namespace PluginArchitecture
