/*
 * Defines the serializable enumerations shared by the plugin code: properties a match condition
 * can test, value modifiers, redemption types, plugin contexts and operations, filter and limit
 * operators, and rate selection methods. No types or methods here carry logic. Most enums put None
 * first, so it takes the value zero and is what an unset field or default(T) holds.
 */
using System;
using System.Web;
using System.Data.Odbc;
using System.ComponentModel;



namespace PluginArchitecture {
    #region enums
    #region public enums



    #region enum MatchConditionPropertyName
    /// <summary>
    /// Members take implicit sequential values from zero, so inserting a member in the middle
    /// shifts the number of every later member, which matters wherever these values are stored or
    /// compared as integers.
    /// </summary>
    [Serializable()]
    public enum MatchConditionPropertyName {
        None,
        AmortizationRedemptionType,
        BondClassification,
        BondID,
        BondTimeline,
        BondType,
        BusinessLine,
        Callability,
        CallPremiumAmount,
        CallPremiumComputationMethod,
        CallRedemptionType,
        Class,
        ComponentName,
        CurrentPrincipal,
        DayCountMethod,
        DeliveryDate,
        Denomination,
        InitialPrincipal,
        InterestPaymentAmount,
        InterestPaymentCalculationMethod,
        InterestPaymentDate,
        InterestPaymentFrequency,
        InterestPayOption,
        InterestRate,
        InterestCompoundingFrequency,
        InterestRateForwardTable,
        InterestRateResetFrequency,
        InterestRateSpreadTable,
        IssuerName,
        IssueDate,
        FinalMaturityDate,
        FirstCallDate,
        FirstCouponDate,
        FirstResetDate,
        LastCallDate,
        LastResetDate,
        LegacyBondType,
        MaturityDate,
        MaturityDenomination,
        MinimumCallAmount,
        MonthsToFirstCall,
        PartialCallAllowed,
        PaymentPlanInd,
        ProjectName,
        RecordCallDate,
        RefinanceConversionDate,
        RequiredForward,
        Rollability,
        RollClass,
        SeriesName,
        SetID,
        Taxable
    }
    #endregion



    #region enum ModifierType
    /// <summary>
    /// The Description attributes give display text that can be read through reflection, for
    /// example via DescriptionAttribute. None has no description, so such a lookup finds no
    /// attribute for it.
    /// </summary>
    [Serializable()]
    public enum ModifierType {
        None,
        [Description("Plus")]
        Plus,
        [Description("Minus")]
        Minus,
        [Description("Plus Percent")]
        PlusPercent,
        [Description("Minus Percent")]
        MinusPercent,
        [Description("Plus  Days")]
        PlusDays,
        [Description("Minus Days")]
        MinusDays
    }
    #endregion



    #region enum RedemptionType
    /// <summary>
    /// CASH is 1 and GAAP is 2. The description text matches each member name exactly.
    /// </summary>
    [Serializable()]
    public enum RedemptionType {
        None,
        [Description("CASH")]
        CASH,
        [Description("GAAP")]
        GAAP
    }
    #endregion



    #region enum PluginContext
    /// <summary>
    /// Member names use underscores, so their ToString output keeps the underscores rather than
    /// spaces.
    /// </summary>
    [Serializable()]
    public enum PluginContext {
        None,
        Call_Filtering,
        Call_Processing,
        Call_Ranking,
        Call_Priority,
        Debt_Object,
        Global,
        Limit_Processing,
        Repayment_Model,
        Timeframe
    }
    #endregion



    #region enum PluginFilterArgOperator
    [Serializable()]
    public enum PluginFilterArgOperator {
        None,
        Allow,
        Exclude
    }
    #endregion



    #region enum PluginLimitArgMatchOperator
    /// <summary>
    /// Flags is applied but the values stay implicit and sequential: None 0, LessThan 1,
    /// LessThanOrEqual 2, Equal 3. Bitwise, Equal therefore has the same bits as LessThan |
    /// LessThanOrEqual (1|2 = 3).
    /// </summary>
    [Flags()]
    [Serializable()]
    public enum PluginLimitArgMatchOperator {
        None,
        LessThan,
        LessThanOrEqual,
        Equal
    }
    #endregion



    #region enum PluginLimitArgOperator
    /// <summary>
    /// Values are implicit and sequential from 0 to 8, for example WhenDefeasement is 8. They are
    /// not distinct bit positions, so OR-combined members can equal another member.
    /// </summary>
    [Flags()]
    [Serializable()]
    public enum PluginLimitArgOperator {
        None,
        OutstandingPrincipal,
        TotalAmortization,
        TotalCalls,
        TotalInterest,
        TotalCallExpense,
        WhenFederalCall,
        WhenNonFederalCall,
        WhenDefeasement
    }
    #endregion



    #region enum PluginOperation
    [Serializable()]
    public enum PluginOperation {
        None,
        Additional_Interest_Schedule_Calculator,
        Algorithm,
        Amortization_Schedule_Calculator,
        Bond_Filter,
        Bond_Sorter,
        Call_Defeasement_Calculator,
        Call_Filter,
        Call_Method,
        Call_Premium_Computation,
        Call_Schedule_Calculator,
        DayCount_Method,
        Expense_Schedule_Calculator,
        Interest_Payment_Method,
        Interest_Schedule_Calculator,
        Limit_Processor,
        Redemption_Method,
        Roll_Filter,
        Time_Iterator,
        ValueAdjustment,
        ValueAssignment
    }
    #endregion



    #region enum RateSelectionMethod
    /// <summary>
    /// There is no None member, so Exact holds zero and is the value of any uninitialized
    /// RateSelectionMethod field.
    /// </summary>
    [Serializable()]
    public enum RateSelectionMethod {
        Exact,
        NearestBeforeInterval,
        NearestAfterInterval,
        Interpolate
    }
    #endregion

    #endregion
    #endregion
}
