using System;
using System.Collections.Generic;
using System.Linq;
using PluginArchitecture;

namespace RepaymentsDatabaseAccessLayer
{
    /// <summary>
    /// this class represents a collection of objects that are related to running a repayments study.  the class ensures
    /// that all proper collections of objects are plugged into the database the way they should be.
    /// </summary>
    [Serializable]
    public abstract class RepaymentsDataSet : IRepaymentsDataSet
    {

        //collection of summary results for this data set
        public Dictionary<int, IResultsTableCollection> _Results;

        //collection of flags that denotes what data is contained within this data set object
        protected bool _ContainsDebtData;
        /// <summary>
        /// Each flag is cleared on construction and by Clear, and only the subclass or the Results
        /// setter sets it.
        /// </summary>
        protected bool _ContainsExpenseData;
        protected bool _ContainsStudyParameters;
        protected bool _ContainsRateForwardData;
        protected bool _ContainsRateSpreadData;
        protected bool _ContainsSummaryResultData;
        protected bool _ContainsCashFlowAssumptions;
        protected bool _ContainsClassDefaults;
        protected bool _ContainsGlobalValueAssignments;
        protected bool _ContainsGlobalValueAdjustments;
        protected bool _ContainsGlobalLimitConstraints;
        protected bool _ContainsBondFilteringConstraints;
        protected bool _ContainsCallingConstraints;
        protected bool _ContainsRankingConstraints;
        protected bool _ContainsPluginInformation;
        protected bool _ContainsBondVariableRateInformation;
        protected bool _ContainsBondCallPremiumInformation;
        protected bool _ContainsBondCashflowResults;
        protected bool _ContainsMakeWholeCallRateCurveInformation;
        protected bool _ContainsFloatRateData;
        protected bool _ContainsBondRollInformation;
        protected bool _ContainsIssuerInformation;
        protected bool _ContainsSeriesInformation;
        protected bool _ContainsIssuerSeriesMappingInformation;

        /// <summary>
        /// this property holds all the assumption information that is used in collecting and grooming the data for the study
        /// </summary>
        public abstract IStudyParameters StudyParams { get; set; }

        /// <summary>
        /// this property holds all the constraints that were run to create the results set for the current study
        /// </summary>
        public abstract IModelConstraints Constraints { get; set; }

        /// <summary>
        /// this property holds forward rate curves by the last valuation date they were used for
        /// </summary>
        public abstract Dictionary<int, IForwardTable> ForwardTables { get; set; }

        /// <summary>
        /// this property holds spread curves by the last valuation date they were used for
        /// </summary>
        public abstract Dictionary<int, IForwardTable> SpreadTables { get; set; }

        /// <summary>
        /// this property holds the classification and starting yield information in a summarized format by instrument class
        /// </summary>
        public abstract Dictionary<string, IDebtClass> DebtClassList { get; set; }

        /// <summary>
        /// non federal projected debt for each study set run
        /// </summary>
        public abstract Dictionary<int, List<IDebtObject>> NonFederalProjectedBonds { get; set; }

        /// <summary>
        /// federal projected debt for each study set run
        /// </summary>
        public abstract Dictionary<int, List<IDebtObject>> FederalProjectedBonds { get; set; }

        /// <summary>
        /// list of non federal historical bonds
        /// </summary>
        public abstract List<IDebtObject> NonFederalHistoricalBonds { get; set; }

        /// <summary>
        /// list of federal historical bonds
        /// </summary>
        public abstract List<IDebtObject> FederalHistoricalBonds { get; set; }

        /// <summary>
        /// list of replacement bonds by study set
        /// </summary>
        public abstract Dictionary<int, List<IDebtObject>> ReplacementBonds { get; set; }

        /// <summary>
        /// this property holds the variable rate information that was read in or will be written out for the bonds in this data set
        /// </summary>
        public abstract Dictionary<string, Dictionary<DateTime,IVariableRateInfo>> VariableRateInfo { get; set; }

        /// <summary>
        /// holds all the call premium information
        /// </summary>
        public abstract Dictionary<string, Dictionary<DateTime, ICallPremiumInfo>> CallPremiumInfo { get; set; }

        /// <summary>
        /// payment plan information for the inputted bonds
        /// </summary>
        public abstract Dictionary<string, Dictionary<DateTime,IPaymentPlanInfo>> PaymentPlanInfo { get; set; }

        /// <summary>
        /// federal historical expenses for this repayments data set
        /// </summary>
        public abstract List<IExpenseObject> FedHistExpenses { get; set; }

        /// <summary>
        /// federal projected expenses for this repayments data set
        /// </summary>
        public abstract List<IExpenseObject> FedProjExpenses { get; set; }

        /// <summary>
        /// non federal historical expenses for this repayments data set
        /// </summary>
        public abstract List<IExpenseObject> NonFedHistExpenses { get; set; }

        /// <summary>
        /// non federal projected expenses for this repayments data set
        /// </summary>
        public abstract List<IExpenseObject> NonFedProjExpenses { get; set; }

        /// <summary>
        /// replacement expenses for this repayments data set
        /// </summary>
        public abstract List<IExpenseObject> ReplacementExpenses { get; set; }

        /// <summary>
        /// the legacy bond type IDs.  used for inserting bonds into the database
        /// </summary>
        public abstract Dictionary<LegacyBondType, int> LegacyBondTypeIDs { get; set; }

        /// <summary>
        /// the legacy bond type table as a dictionary that is keyed on bond type ID
        /// </summary>
        public abstract Dictionary<int, LegacyBondType> LegacyBondTypeMapping { get; set; }

        /// <summary>
        /// the bond type IDs.  used for inserting bonds into the database.
        /// </summary>
        public abstract Dictionary<BondType, int> BondTypeIDs { get; set; }

        /// <summary>
        /// the bond type table as a dictionary that is keyed on bond type ID
        /// </summary>
        public abstract Dictionary<int, BondType> BondTypeMapping { get; set; }

        /// <summary>
        /// true if there is debt data in this object
        /// </summary>
        public bool ContainsDebtData { get { return _ContainsDebtData; } }

        /// <summary>
        /// true if there is expense data in this object
        /// </summary>
        public bool ContainsExpenseData { get { return _ContainsExpenseData; } }

        /// <summary>
        /// true if there is study assumption data in this object
        /// </summary>
        public bool ContainsStudyParameters { get { return _ContainsStudyParameters; } }

        /// <summary>
        /// true if there is forward rate data in this object
        /// </summary>
        public bool ContainsRateForwardData { get { return _ContainsRateForwardData; } }

        /// <summary>
        /// true if there is spread data in this object
        /// </summary>
        public bool ContainsRateSpreadData { get { return _ContainsRateSpreadData; } }

        /// <summary>
        /// true if there is summary results in this object
        /// </summary>
        public bool ContainsSummaryResultData { get { return _ContainsSummaryResultData; } }

        /// <summary>
        /// true if there is cashflow assumption data in this object
        /// </summary>
        public bool ContainsCashFlowAssumptions { get { return _ContainsCashFlowAssumptions; } }

        /// <summary>
        /// true if there is class default assumption data in this object
        /// </summary>
        public bool ContainsClassDefaults { get { return _ContainsClassDefaults; } }

        /// <summary>
        /// true if there is global value assigments in this object
        /// </summary>
        public bool ContainsGlobalValueAssignments { get { return _ContainsGlobalValueAssignments; } }

        /// <summary>
        /// true if there is global value adjustments in this object
        /// </summary>
        public bool ContainsGlobalValueAdjustments { get { return _ContainsGlobalValueAdjustments; } }

        /// <summary>
        /// true if there is global limit constraints in this object
        /// </summary>
        public bool ContainsGlobalConstraints { get { return _ContainsGlobalLimitConstraints; } }

        /// <summary>
        /// true if ther eare bond filtering constraints in this object
        /// </summary>
        public bool ContainsBondFilteringConstraints { get { return _ContainsBondFilteringConstraints; } }

        /// <summary>
        /// true if ther eare callling constraints in this object
        /// </summary>
        public bool ContainsCallingConstraints { get { return _ContainsCallingConstraints; } }

        /// <summary>
        /// true if there are ranking constraints in this object
        /// </summary>
        public bool ContainsRankingConstraints { get { return _ContainsRankingConstraints; } }

        /// <summary>
        /// true if there are plugins in this object
        /// </summary>
        public bool ContainsPluginInformation { get { return _ContainsPluginInformation; } }

        /// <summary>
        /// true if there is bond variable rate information contained within this object
        /// </summary>
        public bool ContainsBondVariableRateInformation { get { return _ContainsBondVariableRateInformation; } }

        /// <summary>
        /// true if there is bond call premium information contained within this object
        /// </summary>
        public bool ContainsBondCallPremiumInformation { get { return _ContainsBondCallPremiumInformation; } }

        /// <summary>
        /// true if there are bond cashflow results contained within this object
        /// </summary>
        public bool ContainsBondCashflowResults { get { return _ContainsBondCashflowResults; } }

        /// <summary>
        /// true if there is make whole call rate curve information contained within this object
        /// </summary>
        public bool ContainsMakeWholeCallRateCurveInformation { get { return _ContainsMakeWholeCallRateCurveInformation; } }

        /// <summary>
        /// true if there is float rate data contained within this object
        /// </summary>
        public bool ContainsFloatRateData { get { return _ContainsFloatRateData; } }

        /// <summary>
        /// true if there is bond roll information contained within this object
        /// </summary>
        public bool ContainsBondRollInformation { get { return _ContainsBondRollInformation; } }

        /// <summary>
        /// true if ther eis issuer information as part of debt object names
        /// </summary>
        public bool ContainsIssuerInformation { get { return _ContainsIssuerInformation; } }

        /// <summary>
        /// true if there is series information as part of debt object names
        /// </summary>
        public bool ContainsSeriesInformation { get { return _ContainsSeriesInformation; } }

        /// <summary>
        /// true if ther ei issuer-series mapping information contained within this object
        /// </summary>
        public bool ContainsIssuerSeriesMappingInformation { get { return _ContainsIssuerSeriesMappingInformation; } }

        /// <summary>
        /// true if ther eis any data within this object
        /// </summary>
        public bool ContainsData { 
            get
            {
                // True if any one section flag is set; a new or cleared data set has none.
                return (ContainsDebtData || 
                        ContainsExpenseData || 
                        ContainsStudyParameters || 
                        ContainsRateForwardData || 
                        ContainsRateSpreadData || 
                        ContainsSummaryResultData || 
                        ContainsCashFlowAssumptions || 
                        ContainsClassDefaults || 
                        ContainsGlobalValueAssignments || 
                        ContainsGlobalValueAdjustments || 
                        ContainsGlobalConstraints || 
                        ContainsBondFilteringConstraints || 
                        ContainsCallingConstraints || 
                        ContainsRankingConstraints || 
                        ContainsPluginInformation || 
                        ContainsBondVariableRateInformation || 
                        ContainsBondCallPremiumInformation || 
                        ContainsBondCashflowResults || 
                        ContainsMakeWholeCallRateCurveInformation || 
                        ContainsFloatRateData || 
                        ContainsBondRollInformation || 
                        ContainsIssuerInformation || 
                        ContainsSeriesInformation ||
                        ContainsIssuerSeriesMappingInformation);
            }
        }

        /// <summary>
        /// constructor for the repayments data set
        /// </summary>
        public RepaymentsDataSet()
        {
            // Flags and results start cleared; the abstract collections are left for the subclass
            // to set up.
            Initialize();
        }

        /// <summary>
        /// sets up this class
        /// </summary>
        private void Initialize()
        {
            _ContainsDebtData = false;
            _ContainsExpenseData = false;
            _ContainsStudyParameters = false;
            _ContainsRateForwardData = false;
            _ContainsRateSpreadData = false;
            _ContainsSummaryResultData = false;
            _ContainsCashFlowAssumptions = false;
            _ContainsClassDefaults = false;
            _ContainsGlobalValueAssignments = false;
            _ContainsGlobalValueAdjustments = false;
            _ContainsGlobalLimitConstraints = false;
            _ContainsBondFilteringConstraints = false;
            _ContainsCallingConstraints = false;
            _ContainsRankingConstraints = false;
            _ContainsPluginInformation = false;
            _ContainsBondVariableRateInformation = false;
            _ContainsBondCallPremiumInformation = false;
            _ContainsBondCashflowResults = false;
            _ContainsMakeWholeCallRateCurveInformation = false;
            _ContainsFloatRateData = false;
            _ContainsBondRollInformation = false;
            _ContainsIssuerInformation = false;
            _ContainsSeriesInformation = false;
            _ContainsIssuerSeriesMappingInformation = false;

            // Results starts as an empty dictionary, not null.
            _Results = new Dictionary<int, IResultsTableCollection>();
        }

        /// <summary>
        /// empties all the objects from this data set
        /// </summary>
        public void Clear()
        {
            // Only the flags and Results are reset; the collections behind the abstract properties
            // stay as the subclass holds them.
            Initialize();
        }

        /// <summary>
        /// the collection of results that are contained within this data set.
        /// </summary>
        public Dictionary<int, IResultsTableCollection> Results
        {
            get { return _Results; }
            set 
            { 
                _Results = value;
                // Null and an empty dictionary both clear the summary results flag.
                if ((_Results != null) && (_Results.Count > 0))
                {
                    _ContainsSummaryResultData = true;
                }
                else
                {
                    _ContainsSummaryResultData = false;
                }
            }
        }

    }
}
