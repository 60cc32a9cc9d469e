/*
 * One fiscal year's cash flow entry, whose DebtServiceOffset dictionary raises add, change, remove
 * and clear events as it is edited.
 */
namespace PluginArchitecture {
	using System.Data.SqlClient;
	
	#region Cashflow entry Interface
	public interface ICashFlowEntry : IEditableObject, IPluginArg {
		int Count {
			get;
		}
		int FiscalYear {
			get; set;
		}
		DynamicEditableDictionary<int, decimal> DebtServiceOffset {
			get; set;
		}
	}	//	Cashflow Entry Interface
	#endregion	//	CashflowEntryInterface
}	//	namespace PluginArchitecture
