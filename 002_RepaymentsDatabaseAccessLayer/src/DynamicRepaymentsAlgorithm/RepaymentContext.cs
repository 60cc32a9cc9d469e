/*
 * Holds every input a repayment run reads on top of the inherited data set: study parameters,
 * constraints, volatility, bonds, expenses, cashflows, rate tables and lookup maps. The
 * constructor starts each collection empty, and callers replace one by assigning its property.
 * Many setters also update a Contains flag held by the base class, so code reading the context can
 * tell which kinds of data were supplied. The flags change only when a setter runs; adding items
 * to a collection obtained from a getter leaves them as they were. A setter stores the reference
 * it is given and makes no copy.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;

using PluginArchitecture;
using RepaymentsDatabaseAccessLayer;
using DynamicRepaymentsObjectModel;

namespace DynamicRepaymentsAlgorithm
{
    /// <summary>
    /// Inherits RepaymentsDataSet, which supplies the _Contains flags written below and the virtual
    /// members marked override; the rest of IRepaymentContext is met by plain properties declared
    /// here.
    /// </summary>
    [Serializable]
    public class RepaymentContext : RepaymentsDataSet, IRepaymentContext 
    {
        #region Private variable declarations

        /// <summary>
        /// _Params and _Constraints start as new StudyParameters and ModelConstraints objects, so
        /// neither is null unless a caller assigns null.
        /// </summary>
        private IStudyParameters _Params;
        private IModelConstraints _Constraints;
        /// <summary>
        /// _ConstraintEvaluation is the only reference field the constructor leaves null; it stays
        /// null until the ConstraintEvaluation setter runs.
        /// </summary>
        private IConstraintEvaluation _ConstraintEvaluation;
        private Dictionary<string, IDebtClass> _DebtClassList;
        private Dictionary<string, string> _DebtClassIDMap;
        private Dictionary<string, IFiscalYearAdjustment> _FiscalYearAdjustments;
        private Dictionary<string, IDebtObject> _LoadedBondSet;
        private Dictionary<string, IExpenseObject> _LoadedExpenseSet;
        private List<IDebtObject> _FederalHistoricalBonds;
        private List<IDebtObject> _NonFederalHistoricalBonds;
        /// <summary>
        /// Projected and replacement bonds are grouped by an int key, with one list of bonds per
        /// key.
        /// </summary>
        private Dictionary<int, List<IDebtObject>> _FederalProjectedBonds;
        private Dictionary<int, List<IDebtObject>> _NonFederalProjectedBonds;
        private Dictionary<int, List<IDebtObject>> _ReplacementBonds;
        private List<IExpenseObject> _FedHistExpenses;
        private List<IExpenseObject> _FedProjExpenses;
        private List<IExpenseObject> _NonFedProjExpenses;
        private List<IExpenseObject> _NonFedHistExpenses;
        private List<IExpenseObject> _ReplacementExpenses;
        /// <summary>
        /// Each of these three maps nests a date-keyed map inside a string-keyed one, so every
        /// string key carries its own entries by date.
        /// </summary>
        private Dictionary<string, Dictionary<DateTime, IPaymentPlanInfo>> _PaymentPlanInfo;
        private Dictionary<string, Dictionary<DateTime, IVariableRateInfo>> _VariableRateInfo;
        private Dictionary<string, Dictionary<DateTime, ICallPremiumInfo>> _CallPremiumInfo;
        private Dictionary<string, IIssuerInfo> _Issuers;
        private Dictionary<string, ISeriesInfo> _Series;
        private Dictionary<string, IIssuerSeriesMapInfo> _IssuerSeriesNameMap;
        private ICashFlowCollection _FederalCashflows;
        private ICashFlowCollection _NonFederalCashflows;
        private Dictionary<int, IForwardTable> _ForwardTables;
        private Dictionary<int, IForwardTable> _SpreadTables;
        /// <summary>
        /// The paired maps here and below run in opposite directions by type: type to ID and ID to
        /// type, timeline to ID and ID to timeline. No setter keeps a pair in step, so a caller
        /// that fills or replaces one must do the same to the other for lookups to agree.
        /// </summary>
        private Dictionary<LegacyBondType, int> _LegacyBondTypeIDs;
        private Dictionary<int, LegacyBondType> _LegacyBondTypeMapping;
        private Dictionary<BondType, int> _BondTypeIDs;
        private Dictionary<int, BondType> _BondTypeMapping;
        private Dictionary<string, IProject> _ProjectMapping;
        private Dictionary<string, BusinessLine> _BusinessLineMapping;
        private Dictionary<string, BondTimeline> _BondTimelineMapping;
        private Dictionary<BondTimeline, int> _BondTimelineIDs;
        private Dictionary<int, BondTimeline> _BondTimelines;
        private decimal _Volatility;

        #endregion

        /// <summary>
        /// Assigns fields directly rather than through the setters. Construction therefore leaves
        /// every inherited Contains flag at the value the base class gives it, even for
        /// StudyParams, whose setter would set its flag for the non-null default.
        /// </summary>
        public RepaymentContext()
        {
            _Params = new StudyParameters();
            _Constraints = new ModelConstraints();
            // Default volatility is 0.0001; the Volatility setter stores any decimal it is given
            // unchanged.
            _Volatility = 0.0001m;

            _FiscalYearAdjustments = new Dictionary<string, IFiscalYearAdjustment>();
            _DebtClassList = new Dictionary<string, IDebtClass>();
            _DebtClassIDMap = new Dictionary<string, string>();
            _ProjectMapping = new Dictionary<string, IProject>();
            _BusinessLineMapping = new Dictionary<string, BusinessLine>();
            _BondTimelineMapping = new Dictionary<string, BondTimeline>();
            _BondTimelineIDs = new Dictionary<BondTimeline, int>();
            _BondTimelines = new Dictionary<int, BondTimeline>();
            _BondTypeIDs = new Dictionary<BondType, int>();
            _BondTypeMapping = new Dictionary<int, BondType>();
            _Issuers = new Dictionary<string, IIssuerInfo>();
            _Series = new Dictionary<string, ISeriesInfo>();
            _IssuerSeriesNameMap = new Dictionary<string, IIssuerSeriesMapInfo>();
            _LoadedBondSet = new Dictionary<string, IDebtObject>();
            _LoadedExpenseSet = new Dictionary<string, IExpenseObject>();
            _FederalHistoricalBonds = new List<IDebtObject>();
            _NonFederalHistoricalBonds = new List<IDebtObject>();
            _FederalProjectedBonds = new Dictionary<int,List<IDebtObject>>();
            _NonFederalProjectedBonds = new Dictionary<int,List<IDebtObject>>();
            _ReplacementBonds = new Dictionary<int,List<IDebtObject>>();
            _FedHistExpenses = new List<IExpenseObject> ();
            _FedProjExpenses = new List<IExpenseObject> ();
            _NonFedHistExpenses = new List<IExpenseObject> ();
            _NonFedProjExpenses = new List<IExpenseObject> ();
            _ReplacementExpenses = new List<IExpenseObject> ();
            _FederalCashflows = new CashFlowCollection();
            _NonFederalCashflows = new CashFlowCollection();
            _ForwardTables = new Dictionary<int, IForwardTable> ();
            _SpreadTables = new Dictionary<int, IForwardTable> ();
            _VariableRateInfo = new Dictionary<string, Dictionary<DateTime, IVariableRateInfo>>();
            _CallPremiumInfo = new Dictionary<string, Dictionary<DateTime, ICallPremiumInfo>>();
            _PaymentPlanInfo = new Dictionary<string, Dictionary<DateTime, IPaymentPlanInfo>>();
            _LegacyBondTypeIDs = new Dictionary<LegacyBondType, int> ();
            _LegacyBondTypeMapping = new Dictionary<int,LegacyBondType> ();

        }
        
        #region IRepaymentContext Members

        #region New Constraint Properties

        /// <summary>
        /// No Contains flag goes with ConstraintEvaluation; the getter returns null until a value
        /// is set.
        /// </summary>
        public IConstraintEvaluation ConstraintEvaluation
        {
            get
            {
                return _ConstraintEvaluation;
            }
            set
            {
                _ConstraintEvaluation = value;
            }
        }

        public decimal Volatility
        {
            get
            {
                return _Volatility;
            }
            set
            {
                _Volatility = value;
            }
        }

        #endregion

        #region Modified Properties

        /// <summary>
        /// Overrides the base property so that assigning it also sets the study parameter flag:
        /// true for any non-null value, false for null.
        /// </summary>
        public override IStudyParameters StudyParams
        {
            get
            {
                return _Params;
            }
            set
            {
                _Params = value;
                if (_Params != null)
                {
                    _ContainsStudyParameters = true;
                }
                else
                {
                    _ContainsStudyParameters = false;
                }
            }
        }

        /// <summary>
        /// Copies six Has values from the new constraints into the base flags. For example,
        /// constraints with call filtering but no limits give _ContainsCallingConstraints true and
        /// _ContainsGlobalLimitConstraints false. When null is assigned the block is skipped, and
        /// all six flags keep whatever the previous constraints gave them.
        /// </summary>
        public override IModelConstraints Constraints
        {
            get
            {
                return _Constraints;
            }
            set
            {
                _Constraints = value;
                if (_Constraints != null)
                {
                    _ContainsBondFilteringConstraints = _Constraints.HasExceptionConstraints;
                    _ContainsCallingConstraints = _Constraints.HasCallFilteringConstraints;
                    _ContainsGlobalValueAdjustments = _Constraints.HasAdjustmentConstraints;
                    _ContainsGlobalValueAssignments = _Constraints.HasAssignmentConstraints;
                    _ContainsRankingConstraints = _Constraints.HasCallRankingConstraints;
                    _ContainsGlobalLimitConstraints = _Constraints.HasLimitConstraints;
                }

            }
        }

        /// <summary>
        /// Unlike the bond setters, this flag is worked out afresh on every assignment, so an empty
        /// or null dictionary sets _ContainsClassDefaults back to false.
        /// </summary>
        public override Dictionary<string, IDebtClass> DebtClassList
        {
            get
            {
                return _DebtClassList;
            }
            set
            {
                _DebtClassList = value;
                if (_DebtClassList != null && _DebtClassList.Count > 0)
                {
                    _ContainsClassDefaults = true;
                }
                else
                {
                    _ContainsClassDefaults = false;
                }
            }
        }

        /// <summary>
        /// No flag is tied to this map, nor to DebtClassIDMap, IssuerSeriesNameMap, PaymentPlanInfo
        /// or the type, timeline, project and business line maps below; their setters only store
        /// the reference.
        /// </summary>
        public Dictionary<string, IFiscalYearAdjustment> FiscalYearAdjustments
        {
            get
            {
                return _FiscalYearAdjustments;
            }
            set
            {
                _FiscalYearAdjustments = value;
            }
        }

        public Dictionary<string, string> DebtClassIDMap
        {
            get
            {
                return _DebtClassIDMap;
            }
            set
            {
                _DebtClassIDMap = value;
            }
        }

        public Dictionary<string, IDebtObject> LoadedBondSet
        {
            get
            {
                return _LoadedBondSet;
            }
            set
            {
                // _ContainsDebtData is shared by six bond setters: any of them given bonds sets
                // it, and an empty one leaves it as it is, since another may still hold bonds.
                _LoadedBondSet = value;
                if (_LoadedBondSet != null && _LoadedBondSet.Count > 0)
                {
                    _ContainsDebtData = true;
                }
            }
        }

        public  Dictionary<string, IExpenseObject> LoadedExpenseSet
        {
            get
            {
                return _LoadedExpenseSet;
            }
            set
            {
                // _ContainsExpenseData is shared by six expense setters, set like
                // _ContainsDebtData.
                _LoadedExpenseSet = value;
                if (_LoadedExpenseSet != null && _LoadedExpenseSet.Count > 0)
                {
                    _ContainsExpenseData = true;
                }
            }
        }

        /// <summary>
        /// For example, assigning an empty list after a full one leaves _ContainsDebtData true. The
        /// flag thus means some bond setter was once given bonds, not that this list still holds
        /// any.
        /// </summary>
        public override List<IDebtObject> FederalHistoricalBonds
        {
            get
            {
                return _FederalHistoricalBonds;
            }
            set
            {
                _FederalHistoricalBonds = value;
                if (_FederalHistoricalBonds != null && _FederalHistoricalBonds.Count > 0)
                {
                    _ContainsDebtData = true;
                }
            }
        }

        public override List<IDebtObject> NonFederalHistoricalBonds
        {
            get
            {
                return _NonFederalHistoricalBonds;
            }
            set
            {
                _NonFederalHistoricalBonds = value;
                if (_NonFederalHistoricalBonds != null && _NonFederalHistoricalBonds.Count > 0)
                {
                    _ContainsDebtData = true;
                }
            }
        }

        /// <summary>
        /// For the keyed bond maps, Count is the number of int keys, not of bonds. A map with one
        /// key whose list is empty still sets _ContainsDebtData.
        /// </summary>
        public override Dictionary<int, List<IDebtObject>> FederalProjectedBonds
        {
            get
            {
                return _FederalProjectedBonds;
            }
            set
            {
                _FederalProjectedBonds = value;
                if (_FederalProjectedBonds != null && _FederalProjectedBonds.Count > 0)
                {
                    _ContainsDebtData = true;
                }
            }
        }

        public override Dictionary<int, List<IDebtObject>> NonFederalProjectedBonds
        {
            get
            {
                return _NonFederalProjectedBonds;
            }
            set
            {
                _NonFederalProjectedBonds = value;
                if (_NonFederalProjectedBonds != null && _NonFederalProjectedBonds.Count > 0)
                {
                    _ContainsDebtData = true;
                }
            }
        }

        public override Dictionary<int, List<IDebtObject>> ReplacementBonds
        {
            get
            {
                return _ReplacementBonds;
            }
            set
            {
                _ReplacementBonds = value;
                if (_ReplacementBonds != null && _ReplacementBonds.Count > 0)
                {
                    _ContainsDebtData = true;
                }
            }
        }

        /// <summary>
        /// For example, setting FedHistExpenses to three items and then NonFedProjExpenses to an
        /// empty list leaves _ContainsExpenseData true.
        /// </summary>
        public override List<IExpenseObject> FedHistExpenses
        {
            get
            {
                return _FedHistExpenses;
            }
            set
            {
                _FedHistExpenses = value;
                if (_FedHistExpenses != null && _FedHistExpenses.Count > 0)
                {
                    _ContainsExpenseData = true;
                }
            }
        }

        public override List<IExpenseObject> FedProjExpenses
        {
            get
            {
                return _FedProjExpenses;
            }
            set
            {
                _FedProjExpenses = value;
                if (_FedProjExpenses != null && _FedProjExpenses.Count > 0)
                {
                    _ContainsExpenseData = true;
                }
            }
        }

        public override List<IExpenseObject> NonFedHistExpenses
        {
            get
            {
                return _NonFedHistExpenses;
            }
            set
            {
                _NonFedHistExpenses = value;
                if (_NonFedHistExpenses != null && _NonFedHistExpenses.Count > 0)
                {
                    _ContainsExpenseData = true;
                }
            }
        }

        public override List<IExpenseObject> NonFedProjExpenses
        {
            get
            {
                return _NonFedProjExpenses;
            }
            set
            {
                _NonFedProjExpenses = value;
                if (_NonFedProjExpenses != null && _NonFedProjExpenses.Count > 0)
                {
                    _ContainsExpenseData = true;
                }
            }
        }

        public override List<IExpenseObject> ReplacementExpenses
        {
            get
            {
                return _ReplacementExpenses;
            }
            set
            {
                _ReplacementExpenses = value;
                if (_ReplacementExpenses != null && _ReplacementExpenses.Count > 0)
                {
                    _ContainsExpenseData = true;
                }
            }
        }

        /// <summary>
        /// Both cashflow setters write the same _ContainsCashFlowAssumptions flag, and each
        /// overwrites it, so the flag reflects only the later of the two assignments. Setting
        /// FederalCashflows with items and then NonFederalCashflows empty leaves it false.
        /// </summary>
        public ICashFlowCollection FederalCashflows
        {
            get
            {
                return _FederalCashflows;
            }
            set
            {
                _FederalCashflows = value;
                if (_FederalCashflows != null && _FederalCashflows.Count > 0)
                {
                    _ContainsCashFlowAssumptions = true;
                }
                else
                {
                    _ContainsCashFlowAssumptions = false;
                }
            }
        }

        public ICashFlowCollection NonFederalCashflows
        {
            get
            {
                return _NonFederalCashflows;
            }
            set
            {
                _NonFederalCashflows = value;
                if (_NonFederalCashflows != null && _NonFederalCashflows.Count > 0)
                {
                    _ContainsCashFlowAssumptions = true;
                }
                else
                {
                    _ContainsCashFlowAssumptions = false;
                }
            }
        }

        /// <summary>
        /// Issuers and Series each drive their own flag, recomputed on every assignment, so null or
        /// an empty map clears it.
        /// </summary>
        public Dictionary<string, IIssuerInfo> Issuers
        {
            get
            {
                return _Issuers;
            }
            set
            {
                _Issuers = value;
                if (_Issuers != null && _Issuers.Count > 0)
                {
                    _ContainsIssuerInformation = true;
                }
                else
                {
                    _ContainsIssuerInformation = false;
                }
            }
        }

        public Dictionary<string, ISeriesInfo> Series
        {
            get
            {
                return _Series;
            }
            set
            {
                _Series = value;
                if (_Series != null && _Series.Count > 0)
                {
                    _ContainsSeriesInformation = true;
                }
                else
                {
                    _ContainsSeriesInformation = false;
                }
            }
        }

        public Dictionary<string, IIssuerSeriesMapInfo> IssuerSeriesNameMap
        {
            get
            {
                return _IssuerSeriesNameMap;
            }
            set
            {
                _IssuerSeriesNameMap = value;
            }
        }

        /// <summary>
        /// Forward and spread tables keep separate flags, so supplying forward tables alone leaves
        /// _ContainsRateSpreadData false.
        /// </summary>
        public override Dictionary<int, IForwardTable> ForwardTables
        {
            get
            {
                return _ForwardTables;
            }
            set
            {
                _ForwardTables = value;
                if (_ForwardTables != null && _ForwardTables.Count > 0)
                {
                    _ContainsRateForwardData = true;
                }
                else
                {
                    _ContainsRateForwardData = false;
                }
            }
        }

        public override Dictionary<int, IForwardTable> SpreadTables
        {
            get
            {
                return _SpreadTables;
            }
            set
            {
                _SpreadTables = value;
                if (_SpreadTables != null && _SpreadTables.Count > 0)
                {
                    _ContainsRateSpreadData = true;
                }
                else
                {
                    _ContainsRateSpreadData = false;
                }
            }
        }

        /// <summary>
        /// Here and in CallPremiumInfo, the flag counts only the outer string keys. A key mapped to
        /// an empty date map still sets it, and null or an empty outer map clears it.
        /// </summary>
        public override Dictionary<string, Dictionary<DateTime, IVariableRateInfo>> VariableRateInfo
        {
            get
            {
                return _VariableRateInfo;
            }
            set
            {
                _VariableRateInfo = value;
                if (_VariableRateInfo != null && _VariableRateInfo.Count > 0)
                {
                    _ContainsBondVariableRateInformation = true;
                }
                else
                {
                    _ContainsBondVariableRateInformation = false;
                }
            }
        }

        public override Dictionary<string, Dictionary<DateTime, ICallPremiumInfo>> CallPremiumInfo
        {
            get
            {
                return _CallPremiumInfo;
            }
            set
            {
                _CallPremiumInfo = value;
                if (_CallPremiumInfo != null && _CallPremiumInfo.Count > 0)
                {
                    _ContainsBondCallPremiumInformation = true;
                }
                else
                {
                    _ContainsBondCallPremiumInformation = false;
                }
            }
        }

        /// <summary>
        /// Unlike the variable rate and call premium maps, this override sets no flag.
        /// </summary>
        public override Dictionary<string, Dictionary<DateTime, IPaymentPlanInfo>> PaymentPlanInfo
        {
            get
            {
                return _PaymentPlanInfo;
            }
            set
            {
                _PaymentPlanInfo = value;
            }
        }

        public override Dictionary<LegacyBondType, int> LegacyBondTypeIDs
        {
            get
            {
                return _LegacyBondTypeIDs;
            }
            set
            {
                _LegacyBondTypeIDs = value;
            }
        }

        public override Dictionary<int, LegacyBondType> LegacyBondTypeMapping
        {
            get
            {
                return _LegacyBondTypeMapping;
            }
            set
            {
                _LegacyBondTypeMapping = value;
            }
        }

        public Dictionary<string, BusinessLine> BusinessLineMapping
        {
            get
            {
                return _BusinessLineMapping;
            }
            set
            {
                _BusinessLineMapping = value;
            }
        }

        public Dictionary<string, IProject> ProjectMapping
        {
            get
            {
                return _ProjectMapping;
            }
            set
            {
                _ProjectMapping = value;
            }
        }

        public Dictionary<string, BondTimeline> BondTimelineMapping
        {
            get
            {
                return _BondTimelineMapping;
            }
            set
            {
                _BondTimelineMapping = value;
            }
        }

        public Dictionary<BondTimeline, int> BondTimelineIDs
        {
            get
            {
                return _BondTimelineIDs;
            }
            set
            {
                _BondTimelineIDs = value;
            }
        }

        public Dictionary<int, BondTimeline> BondTimelines
        {
            get
            {
                return _BondTimelines;
            }
            set
            {
                _BondTimelines = value;
            }
        }

        public override Dictionary<BondType, int> BondTypeIDs
        {
            get
            {
                return _BondTypeIDs;
            }
            set
            {
                _BondTypeIDs = value;
            }
        }

        public override Dictionary<int, BondType> BondTypeMapping
        {
            get
            {
                return _BondTypeMapping;
            }
            set
            {
                _BondTypeMapping = value;
            }
        }

        #endregion
        #endregion
    }
}
