using System;
using System.Collections.Generic;
using System.Data;
using PluginArchitecture;

namespace RepaymentsDatabaseAccessLayer
{
    /// <summary>
    /// The global savers UpdateGlobal calls. Like the savers in
    /// Repayments_Database.StudyDefinitionSavers.cs they run inside the caller's open transaction
    /// and let any exception reach its rollback.
    /// </summary>
    public partial class Repayments_Database : DB_DS
    {
        /// <summary>
        /// Inserts the new bonds of the loaded bond set and links each to the set it was loaded
        /// for, which the bond reader stores under SetID. There is no bond update or delete.
        /// </summary>
        private void SaveBonds()
        {
            foreach (IDebtObject bond in Context.LoadedBondSet.Values)
            {
                if (bond.New && !bond.Delete)
                {
                    SaveBonds(new List<IDebtObject>() { bond }, Convert.ToInt32(bond[DebtPropertyName.SetID]));
                }
            }
        }

        /// <summary>
        /// Inserts the new expenses of the loaded expense set into the set GetExpenseSet stored
        /// under StudySetID. There is no expense update or delete.
        /// </summary>
        private void SaveExpense()
        {
            foreach (IExpenseObject expense in Context.LoadedExpenseSet.Values)
            {
                if (expense.New && !expense.Delete)
                {
                    SaveExpense(expense, Convert.ToInt32(expense[ExpensePropertyName.StudySetID]));
                }
            }
        }

        /// <summary>
        /// Replaces the stored years of both cash flow collections with the years the context
        /// holds: the rows of each loaded year are removed, every year is inserted again, and the
        /// collection is reloaded so its entries carry their new ids. RemoveCashFlows and the loader
        /// are called only where they open the connection, because their Close would otherwise end
        /// the caller's.
        /// </summary>
        private void SaveCashFlows()
        {
            foreach (BondClassification classification in new BondClassification[] { BondClassification.Federal, BondClassification.NonFederal })
            {
                ICashFlowCollection coll = (classification == BondClassification.Federal ? Context.FederalCashflows : Context.NonFederalCashflows);
                foreach (int year in coll.Keys)
                {
                    int id = ((CashFlowEntry)coll.Get(year)).CashFlowID;
                    if (id > 0)
                        RemoveCashFlows(id);
                }
                SaveCashFlows(coll);
                GetCashFlowAssumptions(classification);
            }
        }

        /// <summary>
        /// Inserts, updates or deletes each adjustment as its flags say, scoped like
        /// GetFiscalYearAdjustments (a StudyID of zero or less writes global rows), then reloads
        /// them so they carry their database ids.
        /// </summary>
        private void SaveFiscalYearAdjustments()
        {
            foreach (IFiscalYearAdjustment adjustment in Context.FiscalYearAdjustments.Values)
            {
                string sql = null;
                if (adjustment.New && !adjustment.Delete)
                {
                    sql = "INSERT INTO Fiscal_Year_Adjustments (Study_Id, Study_Year_Nbr, Global_Scope_Ind, Hardwired_Amort_Amt, Float_Rate, Update_User_Id, Update_Dttm)" +
                          " VALUES (@Study_Id, @Study_Year_Nbr, @Global_Scope_Ind, @Hardwired_Amort_Amt, @Float_Rate, @Update_User_Id, @Update_Dttm)";
                }
                else if (!adjustment.New && adjustment.Changed && !adjustment.Delete)
                {
                    sql = "UPDATE Fiscal_Year_Adjustments SET Study_Year_Nbr = @Study_Year_Nbr, Hardwired_Amort_Amt = @Hardwired_Amort_Amt, Float_Rate = @Float_Rate," +
                          " Update_User_Id = @Update_User_Id, Update_Dttm = @Update_Dttm WHERE Fiscal_Year_Adjustments_Id = @Fiscal_Year_Adjustments_Id";
                }
                else if (!adjustment.New && adjustment.Delete)
                {
                    sql = "DELETE FROM Fiscal_Year_Adjustments WHERE Fiscal_Year_Adjustments_Id = @Fiscal_Year_Adjustments_Id";
                }

                if (sql != null && CreateCommand(sql, CommandType.Text))
                {
                    AddCommandParameter("Fiscal_Year_Adjustments_Id", adjustment.FiscalYearAdjustmentID);
                    AddCommandParameter("Study_Id", (StudyID > 0 ? StudyID : Convert.DBNull));
                    AddCommandParameter("Study_Year_Nbr", adjustment.StudyYear);
                    AddCommandParameter("Global_Scope_Ind", StudyID <= 0);
                    AddCommandParameter("Hardwired_Amort_Amt", adjustment.HardwiredAmortization);
                    AddCommandParameter("Float_Rate", adjustment.FloatRate);
                    AddCommandParameter("Update_User_Id", UserID);
                    AddCommandParameter("Update_Dttm", DateTime.Now);
                    ExecuteNonQueryCommand();
                    DisposeCommand();
                }
            }
            GetFiscalYearAdjustments();
        }

        /// <summary>
        /// Writes back what GetGlobalSettings reads: the fiscal year end, the study years to run and
        /// the generation year count (end year less start year). The transmission count, which the
        /// loader does not use, is left as stored.
        /// </summary>
        private void SaveGlobalSettings()
        {
            string sql = "UPDATE Global_Settings SET Fiscal_Year_End_Dttm = @Fiscal_Year_End_Dttm, Generation_Model_Year_Qty = @Generation_Model_Year_Qty," +
                         " Study_Years_to_Run_Qty = @Study_Years_to_Run_Qty, Update_User_Id = @Update_User_Id, Update_Dttm = @Update_Dttm";
            if (CreateCommand(sql, CommandType.Text))
            {
                AddCommandParameter("Fiscal_Year_End_Dttm", Context.StudyParams.FiscalYearModel);
                AddCommandParameter("Generation_Model_Year_Qty", Context.StudyParams.EndFiscalYear - Context.StudyParams.StartFiscalYear);
                AddCommandParameter("Study_Years_to_Run_Qty", Context.StudyParams.NumberOfStudyYears);
                AddCommandParameter("Update_User_Id", UserID);
                AddCommandParameter("Update_Dttm", DateTime.Now);
                ExecuteNonQueryCommand();
                DisposeCommand();
            }
        }

        /// <summary>
        /// Inserts, updates or deletes the call ranking and call priority constraints as their
        /// flags say, one Dynamic_Constraint row each with the columns GetConstraints reads; the
        /// context row is found by its name. They are not reloaded: GetConstraints reads only for a
        /// study, and for a global save its Close would end the caller's connection.
        /// </summary>
        private void SaveRankingPriorityConstraints()
        {
            foreach (ConstraintSetType type in new ConstraintSetType[] { ConstraintSetType.Call_Ranking, ConstraintSetType.Call_Priority })
            {
                if (Context.Constraints[type] == null)
                {
                    continue;
                }
                foreach (IConstraintInfo constraint in Context.Constraints[type].Values)
                {
                    string sql = null;
                    if (constraint.New && !constraint.Delete)
                    {
                        sql = "INSERT INTO Dynamic_Constraint (Context_Id, Operator_Id, Study_Id, Debt_Property_Nm, Constraint_Value, Constraint_Modifier_Nm," +
                              " Start_Year_Nbr, End_Year_Nbr, Interval_Years_Qty, Global_Scope_Ind, Update_User_Id, Update_Dttm)" +
                              " VALUES ((SELECT Context_Id FROM Context WHERE Context_nm = @Context_nm), @Operator_Id, @Study_Id, @Debt_Property_Nm, @Constraint_Value," +
                              " @Constraint_Modifier_Nm, @Start_Year_Nbr, @End_Year_Nbr, @Interval_Years_Qty, @Global_Scope_Ind, @Update_User_Id, @Update_Dttm)";
                    }
                    else if (!constraint.New && constraint.Changed && !constraint.Delete)
                    {
                        sql = "UPDATE Dynamic_Constraint SET Operator_Id = @Operator_Id, Debt_Property_Nm = @Debt_Property_Nm, Constraint_Value = @Constraint_Value," +
                              " Constraint_Modifier_Nm = @Constraint_Modifier_Nm, Start_Year_Nbr = @Start_Year_Nbr, End_Year_Nbr = @End_Year_Nbr," +
                              " Interval_Years_Qty = @Interval_Years_Qty, Update_User_Id = @Update_User_Id, Update_Dttm = @Update_Dttm" +
                              " WHERE Dynamic_Constraint_Id = @Dynamic_Constraint_Id";
                    }
                    else if (!constraint.New && constraint.Delete)
                    {
                        sql = "DELETE FROM Dynamic_Constraint WHERE Dynamic_Constraint_Id = @Dynamic_Constraint_Id";
                    }

                    if (sql != null && CreateCommand(sql, CommandType.Text))
                    {
                        AddCommandParameter("Dynamic_Constraint_Id", constraint.DynamicConstraintID);
                        AddCommandParameter("Context_nm", constraint.Context.ToString());
                        AddCommandParameter("Operator_Id", constraint.OperatorID);
                        AddCommandParameter("Study_Id", (StudyID > 0 ? StudyID : Convert.DBNull));
                        AddCommandParameter("Debt_Property_Nm", constraint.DebtPropertyName);
                        AddCommandParameter("Constraint_Value", constraint.ConstraintValue ?? Convert.DBNull);
                        AddCommandParameter("Constraint_Modifier_Nm", constraint.ConstraintModifierName ?? Convert.DBNull);
                        AddCommandParameter("Start_Year_Nbr", constraint.StartYear);
                        AddCommandParameter("End_Year_Nbr", constraint.EndYear);
                        AddCommandParameter("Interval_Years_Qty", constraint.IntervalYears);
                        AddCommandParameter("Global_Scope_Ind", StudyID <= 0);
                        AddCommandParameter("Update_User_Id", UserID);
                        AddCommandParameter("Update_Dttm", DateTime.Now);
                        ExecuteNonQueryCommand();
                        DisposeCommand();
                    }
                }
            }
        }
    }
}
