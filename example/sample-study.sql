-- Sample study 1 for the example run: rows that GetStudyDataContext reads for study 1, loaded after the schema files
-- (01_tables .. 04_lookup_rows). Same subset as 04_lookup_rows.sql: one multi-row INSERT per batch, explicit ids
-- (a fresh database; on SQL Server the tables with an identity would need SET IDENTITY_INSERT around these).
-- A five-year study, fiscal years 2026-2030 (year ends 30 September), business line Generation. Four bonds:
-- set 1 federal base: bond 1, callable at par; set 2 non-federal base: bond 2, callable with a 1% fixed premium,
-- maturing in fiscal year 2029, so that debt service rises there and the earlier years' surplus calls bonds;
-- set 3 federal projection: bond 3, not callable; set 4 non-federal projection: empty; set 5 replacement: bond 4, study year 2.
-- Amounts are stored as the code saves them, x1000 (principal 25,000,000 is 25,000 in the model's thousands); the
-- crosstab view divides the debt service offsets back, the bond queries do not. Rates are fractions (0.045 is 4.5%).
-- Codes are spelled as the loaders parse them: Business_Line_Nm, Debt_Classification_Cd, the redemption types,
-- Interest_Calculation_Method_Cd and Interest_Pay_Option_Cd by enum member name; Call_Prem_Comp_Method_Cd by its
-- [DefaultValue] code; DayCount_Calculation_Method_Cd by day count plugin name; Bond_Timeline_Id, Bond_Type_Id and
-- Legacy_Bond_Type_Id are ids of the lookup rows in 04_lookup_rows.sql (1 Historical / 2 Projected / 3 Replacement,
-- 1 Bond / 6 Fixed, 4 NonFederal / 5 Federal); the two base bonds are of type Fixed, the type the model calls.
-- Every bond has a first call date (maturity when not callable) and its conversion date at maturity, as SaveBond
-- writes them when they are absent. Denominations are 100, the smallest amount the model calls.
INSERT INTO dbo.Study_Set (Study_Set_Id, Study_Set_Type_Cd, Study_Set_Nm, Study_Set_Desc, Delete_Study_Set_Ind, Update_User_Id, Update_Dttm) VALUES
 (1, N'H', N'Sample federal base', N'Federal bonds outstanding at the start of the study', 0, N'demo', '2025-09-15'),
 (2, N'H', N'Sample non-federal base', N'Non-federal bonds outstanding at the start of the study', 0, N'demo', '2025-09-15'),
 (3, N'P', N'Sample federal projection', N'Federal bonds planned during the study', 0, N'demo', '2025-09-15'),
 (4, N'P', N'Sample non-federal projection', N'Non-federal bonds planned during the study', 0, N'demo', '2025-09-15'),
 (5, N'R', N'Sample replacements', N'Replacement bonds by study year', 0, N'demo', '2025-09-15')
GO
INSERT INTO dbo.Study (Study_Id, Study_Nm, Study_Desc, Study_Purpose_Nm, Business_Line_Nm, Replacement_Set_Id, Projection_Set_Id,
 Base_Study_Set_Id, NonFed_Base_Set_Id, NonFed_Projection_Set_Id, Historical_Year_Dt, First_Model_Year_Dt, Last_Model_Year_Dt,
 Study_Years_To_Run_Qty, Delete_Study_Ind, Fiscal_Year_End_Dttm, Mark_Final_Ind, Mark_Final_Comments, Processing_Model_Id,
 Update_User_Id, Update_Dttm) VALUES
 (1, N'Sample Study', N'Five-year sample study with four bonds', N'Debt Management', N'Generation', 5, 3,
 1, 2, 4, 2025, 2026, 2030,
 5, 0, '2025-09-30', 0, NULL, 1,
 N'demo', '2025-09-15')
GO
INSERT INTO dbo.Repayment_Bond (Repayment_Bond_Id, Issuer_Nm, Series_Nm, Issue_Dttm, Delivery_Dttm, First_Call_Dttm, First_Interest_Pay_Dttm,
 Refinance_Conversion_Dttm, Maturity_Dttm, Final_Maturity_Dttm, Bond_Type_Nm, Legacy_Bond_Type_Id, Component_Nm, Series_Event_Type_Cd,
 DBC_Series_Event_Dttm, Initial_Principal_Amt, Current_Principal_Amt, Interest_Rate, Interest_Payment_Frequency_Qty,
 Interest_Calculation_Method_Cd, Interest_Pay_Option_Cd, Call_Prem_Comp_Method_Cd, DayCount_Calculation_Method_Cd,
 Amortization_Redemption_Type_Cd, Call_Redemption_Type_Cd, Minimum_Call_Amt, Partial_Call_Allowed_Ind, Callability_Ind,
 Rollability_Ind, Taxable_Ind, Denomination_Amt, Maturity_Denomination_Amt, Payment_Plan_Ind, Update_User_Id, Update_Dttm,
 Call_Premium_Amt) VALUES
 (1, N'PWRADM', N'2016A', '2016-05-01', '2016-05-01', '2026-05-01', '2016-11-01',
 '2036-05-01', '2036-05-01', '2036-05-01', N'Federal', 5, N'TERM2036', N'I',
 '2025-09-15', 25000000, 25000000, 0.0450, 6,
 N'Fixed', N'Paid', N'AtPar', N'30/360',
 N'CASH', N'CASH', 5000, 1, 1,
 0, 0, 100, 5000, 0, N'demo', '2025-09-15',
 NULL),
 (2, N'CITYPWR', N'2019B', '2019-03-01', '2019-03-01', '2027-03-01', '2019-09-01',
 '2029-03-01', '2029-03-01', '2029-03-01', N'NonFederal', 4, N'TERM2029', N'I',
 '2025-09-15', 12000000, 10000000, 0.0400, 6,
 N'Fixed', N'Paid', N'Fixed', N'30/360',
 N'CASH', N'CASH', 5000, 1, 1,
 0, 1, 100, 5000, 0, N'demo', '2025-09-15',
 0.0100),
 (3, N'PWRADM-P', N'2026A', '2026-06-01', '2026-06-01', '2046-06-01', '2026-12-01',
 '2046-06-01', '2046-06-01', '2046-06-01', N'Federal', 5, N'TERM2046', N'I',
 '2025-09-15', 15000000, 15000000, 0.0425, 6,
 N'Fixed', N'Paid', N'AtPar', N'30/360',
 N'CASH', N'CASH', 5000, 0, 0,
 0, 0, 100, 5000, 0, N'demo', '2025-09-15',
 NULL),
 (4, N'PWRADM-R', N'2027R', '2027-04-01', '2027-04-01', '2037-04-01', '2027-10-01',
 '2047-04-01', '2047-04-01', '2047-04-01', N'Federal', 5, N'TERM2047', N'I',
 '2025-09-15', 10000000, 10000000, 0.0400, 6,
 N'Fixed', N'Paid', N'AtPar', N'30/360',
 N'CASH', N'CASH', 5000, 1, 1,
 0, 0, 100, 5000, 0, N'demo', '2025-09-15',
 NULL)
GO
-- Year_Nbr: NULL for base and projection sets (saved without a year), the study year for replacements.
INSERT INTO dbo.Bond_Set (Repayment_Bond_Id, Study_Set_Id, Year_Nbr, Update_User_Id, Update_Dttm) VALUES
 (1, 1, NULL, N'demo', '2025-09-15'),
 (2, 2, NULL, N'demo', '2025-09-15'),
 (3, 3, NULL, N'demo', '2025-09-15'),
 (4, 5, 2, N'demo', '2025-09-15')
GO
-- Forward rates the classes point at (Rate_Forward_Id 1): bond yields for 10 and 20 year terms, first quarters of 2026 and 2027.
INSERT INTO dbo.Rate_Forward (Rate_Forward_Id, Rate_Type_Nm, Rate_Forward_File_Nm, Rate_Forward_File_Load_Dt, Revision_Nbr, Update_User_Id, Update_Dttm) VALUES
 (1, N'Rates', N'sample-forward-rates', '2025-09-15', 1, N'demo', '2025-09-15')
GO
INSERT INTO dbo.Rate_Forward_Period (Rate_Forward_Id, Rate_Forward_Period_Id, Rating_Year_Dt, Rating_Quarterly_Nbr, Update_User_Id, Update_Dttm) VALUES
 (1, 1, 2026, 1, N'demo', '2025-09-15'),
 (1, 2, 2027, 1, N'demo', '2025-09-15')
GO
INSERT INTO dbo.Rate_Forward_Rate (Rate_Forward_Id, Rate_Forward_Period_Id, Series_Type_Nm, Out_Time_Period_Nbr, Out_Time_Period_Cd, Return_Rate, Update_User_Id, Update_Dttm) VALUES
 (1, 1, N'Bond', 10, N'Year', 0.0390, N'demo', '2025-09-15'),
 (1, 1, N'Bond', 20, N'Year', 0.0425, N'demo', '2025-09-15'),
 (1, 2, N'Bond', 10, N'Year', 0.0400, N'demo', '2025-09-15'),
 (1, 2, N'Bond', 20, N'Year', 0.0435, N'demo', '2025-09-15')
GO
-- Debt service offsets per fiscal year (Cash_Flow_Assumption) and study year (Debt_Service_Offset.Year_Nbr), x1000.
INSERT INTO dbo.Cash_Flow_Assumption (Cash_Flow_Assumption_Id, Study_Id, Fiscal_Year_Dt, Classification_Cd, Global_Scope_Ind, Update_User_Id, Update_Dttm) VALUES
 (1, 1, 2026, N'Federal', 0, N'demo', '2025-09-15'),
 (2, 1, 2027, N'Federal', 0, N'demo', '2025-09-15'),
 (3, 1, 2028, N'Federal', 0, N'demo', '2025-09-15'),
 (4, 1, 2029, N'Federal', 0, N'demo', '2025-09-15'),
 (5, 1, 2030, N'Federal', 0, N'demo', '2025-09-15'),
 (6, 1, 2026, N'NonFederal', 0, N'demo', '2025-09-15'),
 (7, 1, 2027, N'NonFederal', 0, N'demo', '2025-09-15')
GO
INSERT INTO dbo.Debt_Service_Offset (Cash_Flow_Assumption_Id, Year_Nbr, Debt_Service_Offset_Amt, Update_User_Id, Update_Dttm) VALUES
 (1, 1, 1200000, N'demo', '2025-09-15'),
 (1, 2, 1200000, N'demo', '2025-09-15'),
 (1, 3, 1200000, N'demo', '2025-09-15'),
 (1, 4, 1200000, N'demo', '2025-09-15'),
 (1, 5, 1200000, N'demo', '2025-09-15'),
 (2, 1, 1150000, N'demo', '2025-09-15'),
 (2, 2, 1150000, N'demo', '2025-09-15'),
 (2, 3, 1150000, N'demo', '2025-09-15'),
 (2, 4, 1150000, N'demo', '2025-09-15'),
 (2, 5, 1150000, N'demo', '2025-09-15'),
 (3, 1, 1100000, N'demo', '2025-09-15'),
 (3, 2, 1100000, N'demo', '2025-09-15'),
 (3, 3, 1100000, N'demo', '2025-09-15'),
 (3, 4, 1100000, N'demo', '2025-09-15'),
 (3, 5, 1100000, N'demo', '2025-09-15'),
 (4, 1, 1050000, N'demo', '2025-09-15'),
 (4, 2, 1050000, N'demo', '2025-09-15'),
 (4, 3, 1050000, N'demo', '2025-09-15'),
 (4, 4, 1050000, N'demo', '2025-09-15'),
 (4, 5, 1050000, N'demo', '2025-09-15'),
 (5, 1, 1000000, N'demo', '2025-09-15'),
 (5, 2, 1000000, N'demo', '2025-09-15'),
 (5, 3, 1000000, N'demo', '2025-09-15'),
 (5, 4, 1000000, N'demo', '2025-09-15'),
 (5, 5, 1000000, N'demo', '2025-09-15'),
 (6, 1, 400000, N'demo', '2025-09-15'),
 (6, 2, 400000, N'demo', '2025-09-15'),
 (7, 1, 350000, N'demo', '2025-09-15'),
 (7, 2, 350000, N'demo', '2025-09-15')
GO
-- Float rate per study year; no hardwired amortization.
INSERT INTO dbo.Fiscal_Year_Adjustments (Fiscal_Year_Adjustments_Id, Study_Id, Study_Year_Nbr, Global_Scope_Ind, Hardwired_Amort_Amt, Float_Rate, Update_User_Id, Update_Dttm) VALUES
 (1, 1, 1, 0, 0, 0.0200, N'demo', '2025-09-15'),
 (2, 1, 2, 0, 0, 0.0225, N'demo', '2025-09-15'),
 (3, 1, 3, 0, 0, 0.0250, N'demo', '2025-09-15'),
 (4, 1, 4, 0, 0, 0.0250, N'demo', '2025-09-15'),
 (5, 1, 5, 0, 0, 0.0250, N'demo', '2025-09-15')
GO
-- Each class names itself as its roll class (Roll_Class_Id); InitializeClasses drops a class whose roll class is no class.
-- Record_Call_Dttm gives the month and day of a model call in each fiscal year: a coupon date of the class's bond.
INSERT INTO dbo.Debt_Class_Definition (Debt_Class_Definition_Id, Debt_Class_Nm, Debt_Class_Desc, Legacy_Bond_Type_Id, Global_Scope_Ind, Deleted_Ind,
 Debt_Classification_Cd, Taxable_Ind, Callability_Ind, Call_Prem_Comp_Method_Cd, Interest_Calculation_Method_Cd, DayCount_Calculation_Method_Cd,
 Interest_Pay_Option_Cd, Interest_Payment_Frequency_Qty, Interest_Rate_Reset_Frequency_Qty, Interest_Compounding_Frequency_Qty,
 Minimum_Call_Amt, Months_to_First_Call_Qty, Partial_Call_Allowed_Ind, Rollability_Ind, Roll_Class_Id, Study_Id, Rate_Forward_Id,
 Rate_Spread_Id, Required_Forward_Cd, Call_Redemption_Type_Cd, Amortization_Redemption_Type_Cd, Record_Call_Dttm, Update_User_Id, Update_Dttm) VALUES
 (1, N'Federal Revenue', N'Federal fixed-rate revenue bonds', 5, 0, 0,
 N'Federal', 0, 1, N'AtPar', N'Fixed', N'30/360',
 N'Paid', 6, NULL, NULL,
 5000, 120, 1, 0, 1, 1, 1,
 NULL, NULL, N'CASH', N'CASH', '2025-05-01', N'demo', '2025-09-15'),
 (2, N'Non-Federal Revenue', N'Non-federal fixed-rate revenue bonds', 4, 0, 0,
 N'NonFederal', 1, 1, N'Fixed', N'Fixed', N'30/360',
 N'Paid', 6, NULL, NULL,
 5000, 96, 1, 0, 2, 1, 1,
 NULL, NULL, N'CASH', N'CASH', '2025-03-01', N'demo', '2025-09-15')
GO
INSERT INTO dbo.Project (Project_Id, Study_Id, General_Project_Name, General_Project_Desc, General_Project_Report_Nm, Specific_Project_Name,
 Specific_Project_Desc, Specific_Project_Report_Nm, Project_End_Dttm, Project_Max_Life_Years_Nbr, Global_Scope_Ind, Update_User_Id, Update_Dttm) VALUES
 (1, 1, N'Hydro Generation', N'Hydroelectric generating plant', N'Hydro', N'Powerhouse Rehabilitation',
 N'Turbine and generator rewinds', N'Powerhouse Rehab', NULL, 40, 0, N'demo', '2025-09-15')
GO
-- Issuer timelines: the two base issuers Historical, the projection issuer Projected, the replacement issuer Replacement.
INSERT INTO dbo.Issuer_Name (Issuer_Name_Id, Study_Id, Business_Line_Nm, Bond_Timeline_Id, Issuer_Nm, Global_Scope_Ind, Update_User_Id, Update_Dttm) VALUES
 (1, 1, N'Generation', 1, N'PWRADM', 0, N'demo', '2025-09-15'),
 (2, 1, N'Generation', 1, N'CITYPWR', 0, N'demo', '2025-09-15'),
 (3, 1, N'Generation', 2, N'PWRADM-P', 0, N'demo', '2025-09-15'),
 (4, 1, N'Generation', 3, N'PWRADM-R', 0, N'demo', '2025-09-15')
GO
INSERT INTO dbo.Series_Name (Series_Name_Id, Study_Id, Series_Nm, Global_Scope_Ind, Update_User_Id, Update_Dttm) VALUES
 (1, 1, N'2016A', 0, N'demo', '2025-09-15'),
 (2, 1, N'2019B', 0, N'demo', '2025-09-15'),
 (3, 1, N'2026A', 0, N'demo', '2025-09-15'),
 (4, 1, N'2027R', 0, N'demo', '2025-09-15')
GO
-- Issuer:series -> debt class, bond type (6 Fixed for the two base bonds, 1 Bond) and project; this is how a bond finds its class.
INSERT INTO dbo.Project_Class_Bond_Type_Mapping (Issuer_Name_Id, Series_Name_Id, Project_Id, Bond_Type_Id, Debt_Class_Nm, Update_User_Id, Update_Dttm) VALUES
 (1, 1, 1, 6, N'Federal Revenue', N'demo', '2025-09-15'),
 (2, 2, 1, 6, N'Non-Federal Revenue', N'demo', '2025-09-15'),
 (3, 3, 1, 1, N'Federal Revenue', N'demo', '2025-09-15'),
 (4, 4, 1, 1, N'Federal Revenue', N'demo', '2025-09-15')
GO
