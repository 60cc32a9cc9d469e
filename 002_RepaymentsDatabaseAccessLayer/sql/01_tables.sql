-- Schema for RepaymentsDatabaseAccessLayer. Files run in name order; batches end at GO.
-- Plain subset, also run by the stand-in in stubs/SqlServer: CREATE TABLE/VIEW/PROCEDURE, INSERT/UPDATE/DELETE/SELECT,
-- SCOPE_IDENTITY(), @@ROWCOUNT, isnull, getdate; no foreign keys, defaults, IF or PIVOT.
-- Bulk-copy targets keep the column order of BulkCopyTables (SqlBulkCopy maps by position, identities skipped).
-- The code stores principal, expense adjustment and debt service offset amounts x1000.
CREATE TABLE dbo.Study (
 Study_Id int IDENTITY(1,1) PRIMARY KEY,
 Study_Nm nvarchar(50),
 Study_Desc nvarchar(255),
 Study_Purpose_Nm nvarchar(50),
 Business_Line_Nm nvarchar(50) NOT NULL,
 Replacement_Set_Id int,
 Projection_Set_Id int,
 Base_Study_Set_Id int,
 NonFed_Base_Set_Id int,
 NonFed_Projection_Set_Id int,
 Historical_Year_Dt int,
 First_Model_Year_Dt int,
 Last_Model_Year_Dt int,
 Study_Years_To_Run_Qty int,
 Delete_Study_Ind bit NOT NULL,
 Fiscal_Year_End_Dttm datetime,
 Mark_Final_Ind bit NOT NULL,
 Mark_Final_Comments nvarchar(255),
 Processing_Model_Id int,
 Update_User_Id nvarchar(50),
 Update_Dttm datetime NOT NULL)
GO
CREATE TABLE dbo.Study_Set (
 Study_Set_Id int IDENTITY(1,1) PRIMARY KEY,
 Study_Set_Type_Cd nvarchar(50),
 Study_Set_Nm nvarchar(50),
 Study_Set_Desc nvarchar(255),
 Delete_Study_Set_Ind bit NOT NULL,
 Update_User_Id nvarchar(50),
 Update_Dttm datetime NOT NULL)
GO
CREATE TABLE dbo.RunTime (
 RunTime_Id int IDENTITY(1,1) PRIMARY KEY,
 Study_Id int NOT NULL,
 Runtime_Nm nvarchar(50),
 Runtime_Dttm datetime,
 Runtime_Desc nvarchar(255),
 Update_User_Id nvarchar(50),
 Update_Dttm datetime NOT NULL)
GO
CREATE TABLE dbo.RunTime_Event (
 RunTime_Event_Id int IDENTITY(1,1) PRIMARY KEY,
 RunTime_Id int NOT NULL,
 Event_Type_Cd nvarchar(50),
 Fiscal_Year_Dt int,
 Year_Nbr int,
 Direction_Cd nvarchar(50),
 Update_User_Id nvarchar(50),
 Update_Dttm datetime)
GO
CREATE TABLE dbo.Result_Summary (
 Result_Summary_Id int IDENTITY(1,1) PRIMARY KEY,
 RunTime_Id int NOT NULL,
 Fiscal_Year_Dt int,
 Year_Nbr int,
 Surplus_Amt decimal(28,10),
 Yearly_Revenue_Estimate_Amt decimal(28,10),
 Total_Debt_Service_Amt decimal(28,10),
 Federal_Debt_Service_Offset_Amt decimal(28,10),
 NonFederal_Debt_Service_Offset_Amt decimal(28,10),
 Current_Year_Power_Obligation_Amt decimal(28,10),
 Floating_Rate_Related_Expense_Amt decimal(28,10),
 Make_Whole_Discount_Amt decimal(28,10),
 Make_Whole_Penalty_Amt decimal(28,10),
 Update_User_Id nvarchar(50),
 Update_Dttm datetime)
GO
CREATE TABLE dbo.Result_Value (
 Result_Value_Id int IDENTITY(1,1) PRIMARY KEY,
 Result_Summary_Id int NOT NULL,
 Result_Value_Type_Cd nvarchar(50),
 Debt_Class_Definition_Id int,
 Result_Value_Amt decimal(28,10),
 Update_User_Id nvarchar(50),
 Update_Dttm datetime)
GO
CREATE TABLE dbo.Series_Value (
 Series_Value_Id int IDENTITY(1,1) PRIMARY KEY,
 RunTime_Event_Id int NOT NULL,
 Value_Type_Cd nvarchar(50),
 Repayment_Bond_Id int,
 Study_Set_Id int,
 Value_Amt decimal(28,10),
 Update_User_Id nvarchar(50),
 Update_Dttm datetime)
GO
CREATE TABLE dbo.Payment_Rate_Curve (
 Series_Value_Id int NOT NULL,
 Interval_Nbr int NOT NULL,
 Interval_Rate decimal(28,10),
 Update_User_Id nvarchar(50),
 Update_Dttm datetime NOT NULL,
 PRIMARY KEY (Series_Value_Id, Interval_Nbr))
GO
CREATE TABLE dbo.Repayment_Bond (
 Repayment_Bond_Id int IDENTITY(1,1) PRIMARY KEY,
 Issuer_Nm nvarchar(50) NOT NULL,
 Series_Nm nvarchar(50) NOT NULL,
 Issue_Dttm datetime NOT NULL,
 Delivery_Dttm datetime,
 First_Call_Dttm datetime,
 First_Interest_Pay_Dttm datetime,
 Refinance_Conversion_Dttm datetime,
 Maturity_Dttm datetime NOT NULL,
 Final_Maturity_Dttm datetime,
 Bond_Type_Nm nvarchar(50),
 Legacy_Bond_Type_Id int,
 Component_Nm nvarchar(50) NOT NULL,
 DBC_Component_Desc nvarchar(50),
 DBC_Series_Id int,
 DBC_Series_Desc nvarchar(50),
 Series_Event_Type_Cd nvarchar(1),
 DBC_Series_Event_Dttm datetime,
 DBC_Series_Debt_Type_Cd nvarchar(50),
 Initial_Principal_Amt decimal(28,10),
 Current_Principal_Amt decimal(28,10),
 Interest_Rate decimal(28,10) NOT NULL,
 Interest_Payment_Frequency_Qty int,
 Interest_Rate_Reset_Frequency_Qty int,
 Interest_Compounding_Frequency_Qty int,
 Interest_Calculation_Method_Cd nvarchar(50),
 Interest_Pay_Option_Cd nvarchar(50),
 Rate_Forward_Id int,
 Rate_Spread_Id int,
 Required_Forward_Cd nvarchar(50),
 Call_Prem_Comp_Method_Cd nvarchar(50),
 DayCount_Calculation_Method_Cd nvarchar(50),
 Amortization_Redemption_Type_Cd nvarchar(50),
 Call_Redemption_Type_Cd nvarchar(50),
 Minimum_Call_Amt decimal(28,10),
 Partial_Call_Allowed_Ind bit NOT NULL,
 Callability_Ind bit NOT NULL,
 Rollability_Ind bit NOT NULL,
 Taxable_Ind bit NOT NULL,
 Denomination_Amt decimal(28,10),
 Maturity_Denomination_Amt decimal(28,10),
 First_Interest_Rate_Reset_Dttm datetime,
 Last_Interest_Rate_Reset_Dttm datetime,
 Last_Call_Dttm datetime,
 Payment_Plan_Ind bit NOT NULL,
 Update_User_Id nvarchar(50) NOT NULL,
 Update_Dttm datetime NOT NULL,
 Call_Premium_Amt decimal(28,10))
GO
CREATE TABLE dbo.Bond_Set (
 Repayment_Bond_Id int NOT NULL,
 Study_Set_Id int NOT NULL,
 Year_Nbr int,
 Update_User_Id nvarchar(50),
 Update_Dttm datetime NOT NULL,
 PRIMARY KEY (Repayment_Bond_Id, Study_Set_Id))
GO
CREATE TABLE dbo.Payment_Plan (
 Payment_Plan_Id int IDENTITY(1,1) PRIMARY KEY,
 Repayment_Bond_Id int NOT NULL,
 Payment_Amt decimal(28,10),
 Payment_Dttm datetime NOT NULL,
 Update_User_Id nvarchar(50),
 Update_Dttm datetime)
GO
CREATE TABLE dbo.Variable_Rate (
 Repayment_Bond_Id int NOT NULL,
 Begin_Dttm datetime NOT NULL,
 End_Dttm datetime NOT NULL,
 Interest_Rate decimal(28,10),
 Update_User_Id nvarchar(50),
 Update_Dttm datetime,
 PRIMARY KEY (Repayment_Bond_Id, Begin_Dttm))
GO
CREATE TABLE dbo.Call_Information (
 Repayment_Bond_Id int NOT NULL,
 Call_Dttm datetime NOT NULL,
 Call_Price_Amt decimal(28,10),
 Update_User_Id nvarchar(50),
 Update_Dttm datetime,
 PRIMARY KEY (Repayment_Bond_Id, Call_Dttm))
GO
CREATE TABLE dbo.Expense (
 Expense_Id int IDENTITY(1,1) PRIMARY KEY,
 Study_Set_Id int NOT NULL,
 Series_Event_Type_Cd nvarchar(1),
 Issuer_Nm nvarchar(50),
 Series_Nm nvarchar(50),
 Component_Nm nvarchar(50),
 First_Int_Pay_Dttm datetime,
 Maturity_Dttm datetime,
 Issue_Dttm datetime,
 Int_Pay_Frequency_Qty int,
 Payment_Dttm datetime,
 Adjustment_Nm nvarchar(50),
 Adjustment_Amt decimal(28,10),
 Update_User_Id nvarchar(50),
 Update_Dttm datetime NOT NULL)
GO
CREATE TABLE dbo.Rate_Forward (
 Rate_Forward_Id int IDENTITY(1,1) PRIMARY KEY,
 Rate_Type_Nm nvarchar(50),
 Rate_Forward_File_Nm nvarchar(255),
 Rate_Forward_File_Load_Dt datetime,
 Revision_Nbr int,
 Update_User_Id nvarchar(50),
 Update_Dttm datetime NOT NULL)
GO
CREATE TABLE dbo.Rate_Forward_Period (
 Rate_Forward_Id int NOT NULL,
 Rate_Forward_Period_Id int IDENTITY(1,1) PRIMARY KEY,
 Rating_Year_Dt int,
 Rating_Quarterly_Nbr int,
 Update_User_Id nvarchar(50),
 Update_Dttm datetime)
GO
CREATE TABLE dbo.Rate_Forward_Rate (
 Rate_Forward_Id int NOT NULL,
 Rate_Forward_Period_Id int NOT NULL,
 Series_Type_Nm nvarchar(50) NOT NULL,
 Out_Time_Period_Nbr int,
 Out_Time_Period_Cd nvarchar(50) NOT NULL,
 Return_Rate decimal(28,10),
 Update_User_Id nvarchar(50),
 Update_Dttm datetime)
GO
CREATE TABLE dbo.Cash_Flow_Assumption (
 Cash_Flow_Assumption_Id int IDENTITY(1,1) PRIMARY KEY,
 Study_Id int,
 Fiscal_Year_Dt int,
 Classification_Cd nvarchar(50),
 Global_Scope_Ind bit,
 Update_User_Id nvarchar(50),
 Update_Dttm datetime NOT NULL)
GO
CREATE TABLE dbo.Debt_Service_Offset (
 Cash_Flow_Assumption_Id int NOT NULL,
 Year_Nbr int NOT NULL,
 Debt_Service_Offset_Amt decimal(28,10),
 Update_User_Id nvarchar(50),
 Update_Dttm datetime NOT NULL,
 PRIMARY KEY (Cash_Flow_Assumption_Id, Year_Nbr))
GO
CREATE TABLE dbo.Fiscal_Year_Adjustments (
 Fiscal_Year_Adjustments_Id int IDENTITY(1,1) PRIMARY KEY,
 Study_Id int,
 Study_Year_Nbr int,
 Global_Scope_Ind bit,
 Hardwired_Amort_Amt decimal(28,10),
 Float_Rate decimal(28,10),
 Update_User_Id nvarchar(50),
 Update_Dttm datetime)
GO
CREATE TABLE dbo.Global_Settings (
 Global_Settings_Id int PRIMARY KEY,
 Study_Years_to_Run_Qty int NOT NULL,
 Fiscal_Year_End_Dttm datetime NOT NULL,
 Transmission_Model_Year_Qty int,
 Generation_Model_Year_Qty int NOT NULL,
 Update_User_Id nvarchar(50),
 Update_Dttm datetime)
GO
CREATE TABLE dbo.Debt_Class_Definition (
 Debt_Class_Definition_Id int IDENTITY(1,1) PRIMARY KEY,
 Debt_Class_Nm nvarchar(50) NOT NULL,
 Debt_Class_Desc nvarchar(255),
 Legacy_Bond_Type_Id int NOT NULL,
 Global_Scope_Ind bit,
 Deleted_Ind bit NOT NULL,
 Debt_Classification_Cd nvarchar(50) NOT NULL,
 Taxable_Ind bit NOT NULL,
 Callability_Ind bit NOT NULL,
 Call_Prem_Comp_Method_Cd nvarchar(50),
 Interest_Calculation_Method_Cd nvarchar(50) NOT NULL,
 DayCount_Calculation_Method_Cd nvarchar(50),
 Interest_Pay_Option_Cd nvarchar(50) NOT NULL,
 Interest_Payment_Frequency_Qty int,
 Interest_Rate_Reset_Frequency_Qty int,
 Interest_Compounding_Frequency_Qty int,
 Minimum_Call_Amt decimal(28,10) NOT NULL,
 Months_to_First_Call_Qty int NOT NULL,
 Partial_Call_Allowed_Ind bit NOT NULL,
 Rollability_Ind bit NOT NULL,
 Roll_Class_Id int NOT NULL,
 Study_Id int,
 Rate_Forward_Id int NOT NULL,
 Rate_Spread_Id int,
 Required_Forward_Cd nvarchar(50),
 Call_Redemption_Type_Cd nvarchar(50) NOT NULL,
 Amortization_Redemption_Type_Cd nvarchar(50) NOT NULL,
 Record_Call_Dttm datetime NOT NULL,
 Update_User_Id nvarchar(50),
 Update_Dttm datetime NOT NULL)
GO
CREATE TABLE dbo.Project (
 Project_Id int IDENTITY(1,1) PRIMARY KEY,
 Study_Id int,
 General_Project_Name nvarchar(50),
 General_Project_Desc nvarchar(255),
 General_Project_Report_Nm nvarchar(50),
 Specific_Project_Name nvarchar(50),
 Specific_Project_Desc nvarchar(255),
 Specific_Project_Report_Nm nvarchar(50),
 Project_End_Dttm datetime,
 Project_Max_Life_Years_Nbr int,
 Global_Scope_Ind bit,
 Update_User_Id nvarchar(50),
 Update_Dttm datetime NOT NULL)
GO
CREATE TABLE dbo.Issuer_Name (
 Issuer_Name_Id int IDENTITY(1,1) PRIMARY KEY,
 Study_Id int,
 Business_Line_Nm nvarchar(50) NOT NULL,
 Bond_Timeline_Id int NOT NULL,
 Issuer_Nm nvarchar(50),
 Global_Scope_Ind bit,
 Update_User_Id nvarchar(50),
 Update_Dttm datetime)
GO
CREATE TABLE dbo.Series_Name (
 Series_Name_Id int IDENTITY(1,1) PRIMARY KEY,
 Study_Id int,
 Series_Nm nvarchar(50),
 Global_Scope_Ind bit,
 Update_User_Id nvarchar(50),
 Update_Dttm datetime)
GO
CREATE TABLE dbo.Project_Class_Bond_Type_Mapping (
 Issuer_Name_Id int NOT NULL,
 Series_Name_Id int NOT NULL,
 Project_Id int,
 Bond_Type_Id int,
 Debt_Class_Nm nvarchar(50),
 Update_User_Id nvarchar(50),
 Update_Dttm datetime,
 PRIMARY KEY (Issuer_Name_Id, Series_Name_Id))
GO
CREATE TABLE dbo.Dynamic_Constraint (
 Dynamic_Constraint_Id int IDENTITY(1,1) PRIMARY KEY,
 Context_Id int NOT NULL,
 Operator_Id int,
 Study_Id int,
 Debt_Property_Nm nvarchar(50) NOT NULL,
 Constraint_Value nvarchar(255),
 Constraint_Modifier_Nm nvarchar(50),
 Start_Year_Nbr int,
 End_Year_Nbr int,
 Interval_Years_Qty int,
 Global_Scope_Ind bit,
 Update_User_Id nvarchar(50),
 Update_Dttm datetime NOT NULL)
GO
CREATE TABLE dbo.Context (
 Context_Id int PRIMARY KEY,
 Context_Nm nvarchar(50) NOT NULL)
GO
CREATE TABLE dbo.Legacy_Bond_Type (
 Legacy_Bond_Type_Id int PRIMARY KEY,
 Legacy_Bond_Type_Nm nvarchar(50) NOT NULL)
GO
CREATE TABLE dbo.Bond_Timeline (
 Bond_Timeline_Id int PRIMARY KEY,
 Bond_Timeline_Nm nvarchar(50) NOT NULL)
GO
CREATE TABLE dbo.Bond_Type (
 Bond_Type_Id int PRIMARY KEY,
 Bond_Type_Nm nvarchar(50) NOT NULL)
GO
