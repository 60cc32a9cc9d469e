/*
 * Copies values from plugin model objects (projects, debt classes, issuers, series and
 * issuer-series mappings) into rows of the typed DebtRepayments_DynamicDataSet and stamps each row
 * with the current user and local time. StudyID, UserID and Context are public fields that the
 * caller sets before any Set call; Context supplies the id lookups for legacy bond types, bond
 * timelines and bond types. Each method writes into the row it is given and returns that same row.
 * Except for the mapping row, a positive StudyID ties a row to that study, and zero or less makes
 * it global.
 */
using System;
using PluginArchitecture;

namespace RepaymentsDatabaseAccessLayer
{
    [Serializable]
    public class DynamicDatabaseHelper
    {
        /// <summary>
        /// Rows become study-specific only when this is greater than zero; any other value,
        /// including the default 0, gives a null Study_Id and Global_Scope_Ind true.
        /// </summary>
        public int StudyID;
        /// <summary>
        /// Copied into Update_User_Id of every row these methods fill.
        /// </summary>
        public String UserID;
        /// <summary>
        /// SetDebtClassProperties, SetIssuerProperties and SetIssuerSeriesMappingProperties read
        /// their id lookups from this, so it must be set before those calls; SetProjectProperties
        /// and SetSeriesProperties do not use it.
        /// </summary>
        public IRepaymentContext Context;
        
        /// <summary>
        /// Each optional text field falls back to GenericProjectName when it is null or empty, so a
        /// project that has only a generic name gets that name in all six name, description and
        /// report-name columns.
        /// </summary>
        public DebtRepayments_DynamicDataSet.ProjectRow SetProjectProperties(DebtRepayments_DynamicDataSet.ProjectRow pr, IProject proj)
        {
            //Set up the fields to go into the database
            pr.General_Project_Name = proj.GenericProjectName;
            pr.SetSpecific_Project_DescNull();
            pr.Update_User_Id = UserID;

            if (!String.IsNullOrEmpty(proj.GenericProjectDescription))
            {
                pr.General_Project_Desc = proj.GenericProjectDescription;
            }
            else
            {
                pr.General_Project_Desc = proj.GenericProjectName;
            }

            if (!String.IsNullOrEmpty(proj.SpecificProjectDescription))
            {
                pr.Specific_Project_Desc = proj.SpecificProjectDescription;
            }
            else
            {
                pr.Specific_Project_Desc = proj.GenericProjectName;
            }

            if (!String.IsNullOrEmpty(proj.GenericProjectReportName))
            {
                pr.General_Project_Report_Nm = proj.GenericProjectReportName;
            }
            else
            {
                pr.General_Project_Report_Nm = proj.GenericProjectName;
            }

            if (!String.IsNullOrEmpty(proj.SpecificProjectName))
            {
                pr.Specific_Project_Name = proj.SpecificProjectName;
            }
            else
            {
                pr.Specific_Project_Name = proj.GenericProjectName;
            }

            if (!String.IsNullOrEmpty(proj.SpecificProjectReportName))
            {
                pr.Specific_Project_Report_Nm = proj.SpecificProjectReportName;
            }
            else
            {
                pr.Specific_Project_Report_Nm = proj.GenericProjectName;
            }
            // Life in years wins over an end date. MaxLifeYears 40 with an end date stores 40 and
            // nulls the end date; MaxLifeYears 0 with an end date stores the date and nulls the
            // years; with neither, both columns keep what the row already held.
            if (proj.MaxLifeYears > 0)
            {
                pr.Project_Max_Life_Years_Nbr = proj.MaxLifeYears;
                pr.SetProject_End_DttmNull();
            }
            else if (proj.ProjectEndDate != DateTime.MinValue)
            {
                pr.Project_End_Dttm = proj.ProjectEndDate;
                pr.SetProject_Max_Life_Years_NbrNull();
            }
            if (StudyID > 0)
            {
                pr.Study_Id = StudyID;
                pr.Global_Scope_Ind = false;
            }
            else
            {
                pr.SetStudy_IdNull();
                pr.Global_Scope_Ind = true;
            }

            // DateTime.Now gives local time, not UTC.
            pr.Update_Dttm = DateTime.Now;
            return pr;                
        }

        /// <summary>
        /// Reads each setting through the debt class indexer, which yields object, so each direct
        /// cast such as (int) or (Boolean) needs a boxed value of exactly that type. A boxed long
        /// throws InvalidCastException there, and a null throws NullReferenceException.
        /// </summary>
        public DebtRepayments_DynamicDataSet.Debt_Class_DefinitionRow SetDebtClassProperties(DebtRepayments_DynamicDataSet.Debt_Class_DefinitionRow dcdr, IDebtClass dc)
        {
            dcdr.Debt_Class_Nm = dc.DebtClassName;
            dcdr.Debt_Class_Desc = dc.DebtClassDesc;
            // Enum settings are stored as their member names through ToString, except the call
            // premium method, which goes through EnumUtils.stringValueOf.
            dcdr.Amortization_Redemption_Type_Cd = ((RedemptionType)dc[DebtClassPropertyName.AmortizationRedemptionType]).ToString();
            dcdr.Call_Prem_Comp_Method_Cd = EnumUtils.stringValueOf((CallPremiumComputationMethod)dc[DebtClassPropertyName.CallPremiumComputationMethod]);
            dcdr.Call_Redemption_Type_Cd = ((RedemptionType)dc[DebtClassPropertyName.CallRedemptionType]).ToString();
            dcdr.Callability_Ind = (Boolean)dc[DebtClassPropertyName.Callability];
            dcdr.DayCount_Calculation_Method_Cd = (String)dc[DebtClassPropertyName.DayCountMethod];
            dcdr.Debt_Classification_Cd = ((BondClassification)dc[DebtClassPropertyName.BondClassification]).ToString();
            dcdr.Deleted_Ind = dc.Delete;
            dcdr.Interest_Calculation_Method_Cd = ((InterestCalculationMethod)dc[DebtClassPropertyName.InterestPaymentCalculationMethod]).ToString();
            dcdr.Interest_Compounding_Frequency_Qty = (int)dc[DebtClassPropertyName.InterestCompoundingFrequency];
            dcdr.Interest_Pay_Option_Cd = ((InterestPaymentOption)dc[DebtClassPropertyName.InterestPayOption]).ToString();
            dcdr.Interest_Payment_Frequency_Qty = (int)dc[DebtClassPropertyName.InterestPaymentFrequency];
            dcdr.Interest_Rate_Reset_Frequency_Qty = (int)dc[DebtClassPropertyName.InterestRateResetFrequency];
            // The legacy bond type becomes a database id through the Context lookup.
            dcdr.Legacy_Bond_Type_Id = Context.LegacyBondTypeIDs[(LegacyBondType)dc[DebtClassPropertyName.LegacyBondType]];
            // Convert.ToDecimal accepts any boxed numeric type, unlike the strict casts around it.
            dcdr.Minimum_Call_Amt = Convert.ToDecimal(dc[DebtClassPropertyName.MinimumCallAmount]);
            dcdr.Months_to_First_Call_Qty = (int)dc[DebtClassPropertyName.MonthsToFirstCall];
            dcdr.Partial_Call_Allowed_Ind = (Boolean)dc[DebtClassPropertyName.PartialCallAllowed];
            // The forward table may be held either as a bare int id or as a ForwardTable whose ID
            // is used. A null or any other type leaves Rate_Forward_Id as the row already had it.
            if (dc[DebtClassPropertyName.InterestRateForwardTable] != null)
            {
                if (dc[DebtClassPropertyName.InterestRateForwardTable] is int)
                {
                    dcdr.Rate_Forward_Id = (int)dc[DebtClassPropertyName.InterestRateForwardTable];
                }
                else if (dc[DebtClassPropertyName.InterestRateForwardTable] is ForwardTable)
                {
                    dcdr.Rate_Forward_Id = ((ForwardTable)dc[DebtClassPropertyName.InterestRateForwardTable]).ID;
                }
            }
            // Same int-or-ForwardTable choice as above, but a null spread table sets
            // Rate_Spread_Id to database null.
            if (dc[DebtClassPropertyName.InterestRateSpreadTable] != null)
            {
                if (dc[DebtClassPropertyName.InterestRateSpreadTable] is int)
                {
                    dcdr.Rate_Spread_Id = (int)dc[DebtClassPropertyName.InterestRateSpreadTable];
                }
                else if(dc[DebtClassPropertyName.InterestRateSpreadTable] is ForwardTable)
                {
                    dcdr.Rate_Spread_Id = ((ForwardTable)dc[DebtClassPropertyName.InterestRateSpreadTable]).ID;
                }
            }
            else
            {
                dcdr.SetRate_Spread_IdNull();
            }
            dcdr.Record_Call_Dttm = (DateTime)dc[DebtClassPropertyName.RecordCallDate];
            dcdr.Required_Forward_Cd = (String)dc[DebtClassPropertyName.RequiredForward];
            // The roll class may be an int id or another IDebtClass whose ID is taken; a null
            // leaves Roll_Class_Id unchanged.
            if (dc[DebtClassPropertyName.RollClass] != null)
            {
                if (dc[DebtClassPropertyName.RollClass] is int)
                {
                    dcdr.Roll_Class_Id = (int)dc[DebtClassPropertyName.RollClass];
                }
                else if (dc[DebtClassPropertyName.RollClass] is IDebtClass)
                {
                    dcdr.Roll_Class_Id = ((IDebtClass)dc[DebtClassPropertyName.RollClass]).ID;
                }
            }
            dcdr.Rollability_Ind = (Boolean)dc[DebtClassPropertyName.Rollability];
            dcdr.Taxable_Ind = (Boolean)dc[DebtClassPropertyName.Taxable];

            dcdr.Update_User_Id = UserID;

            if (StudyID > 0)
            {
                dcdr.Study_Id = StudyID;
                dcdr.Global_Scope_Ind = false;
            }
            else
            {
                dcdr.SetStudy_IdNull();
                dcdr.Global_Scope_Ind = true;
            }

            dcdr.Update_Dttm = DateTime.Now;
            return dcdr;
        }

        public DebtRepayments_DynamicDataSet.Issuer_NameRow SetIssuerProperties(DebtRepayments_DynamicDataSet.Issuer_NameRow inr, IIssuerInfo Issuer)
        {
            inr.Issuer_Nm = Issuer.IssuerName;
            // The timeline is mapped to an id through Context, and the business line goes through
            // EnumUtils.stringValueOf rather than ToString.
            inr.Bond_Timeline_Id = Context.BondTimelineIDs[Issuer.TimeLine];
            inr.Business_Line_Nm = EnumUtils.stringValueOf(Issuer.BusinessLine);
            
            if (StudyID > 0)
            {
                inr.Study_Id = StudyID;
                inr.Global_Scope_Ind = false;
            }
            else
            {
                inr.SetStudy_IdNull();
                inr.Global_Scope_Ind = true;
            }
            inr.Update_User_Id = UserID;
            inr.Update_Dttm = DateTime.Now;
            return inr;
        }

        public DebtRepayments_DynamicDataSet.Series_NameRow SetSeriesProperties(DebtRepayments_DynamicDataSet.Series_NameRow snr, ISeriesInfo Series)
        {
            // Only the name, the study-scope columns and the audit columns are written; the row's
            // own id is left as it is.
            snr.Series_Nm = Series.SeriesName;
            if (StudyID > 0)
            {
                snr.Study_Id = StudyID;
                snr.Global_Scope_Ind = false;
            }
            else
            {
                snr.SetStudy_IdNull();
                snr.Global_Scope_Ind = true;
            }
            snr.Update_User_Id = UserID;
            snr.Update_Dttm = DateTime.Now;
            return snr;
        }

        public DebtRepayments_DynamicDataSet.Project_Class_Bond_Type_MappingRow SetIssuerSeriesMappingProperties(DebtRepayments_DynamicDataSet.Project_Class_Bond_Type_MappingRow pcbtmr, IIssuerSeriesMapInfo iismi)
        {
            // Issuer and Series must be non-null, because their IDs are read directly.
            pcbtmr.Issuer_Name_Id = iismi.Issuer.ID;
            pcbtmr.Series_Name_Id = iismi.Series.ID;
            // A missing project, or a ProjectID of zero or less, stores database null in
            // Project_Id.
            if (iismi.Project != null && iismi.Project.ProjectID > 0)
            {
                pcbtmr.Project_Id = iismi.Project.ProjectID;
            }
            else
            {
                pcbtmr.SetProject_IdNull();
            }
            pcbtmr.Debt_Class_Nm = iismi.DebtClassName;
            // BondType.None stores a null id instead of looking it up in Context.BondTypeIDs.
            if (iismi.BondType != BondType.None)
            {
                pcbtmr.Bond_Type_Id = Context.BondTypeIDs[iismi.BondType];
            }
            else
            {
                pcbtmr.SetBond_Type_IdNull();
            }
            // Unlike the other Set methods, this one writes no Study_Id or Global_Scope_Ind.
            pcbtmr.Update_User_Id = UserID;
            pcbtmr.Update_Dttm = DateTime.Now;
            return pcbtmr;
        }
    }
}
