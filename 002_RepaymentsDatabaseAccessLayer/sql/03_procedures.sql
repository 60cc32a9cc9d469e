-- Inserts return the new identity in @IdentityValue; the Del_All procedures return @RowsDeleted.
CREATE PROCEDURE dbo.up_Study_Ins @Study_Nm nvarchar(50) = NULL, @Study_Desc nvarchar(255) = NULL, @Study_Purpose_Nm nvarchar(50) = NULL,
 @Business_Line_Nm nvarchar(50), @Replacement_Set_Id int = NULL, @Projection_Set_Id int = NULL, @Base_Study_Set_Id int = NULL,
 @NonFed_Base_Set_Id int = NULL, @NonFed_Projection_Set_Id int = NULL, @Historical_Year_Dt int, @First_Model_Year_Dt int,
 @Last_Model_Year_Dt int, @Study_Years_To_Run_Qty int, @Delete_Study_Ind bit, @Fiscal_Year_End_Dttm datetime, @Mark_Final_Ind bit,
 @Mark_Final_Comments nvarchar(255) = NULL, @Processing_Model_Id int, @Update_User_Id nvarchar(50) = NULL, @IdentityValue int OUTPUT
AS
BEGIN
 INSERT INTO dbo.Study (Study_Nm, Study_Desc, Study_Purpose_Nm, Business_Line_Nm, Replacement_Set_Id, Projection_Set_Id, Base_Study_Set_Id,
  NonFed_Base_Set_Id, NonFed_Projection_Set_Id, Historical_Year_Dt, First_Model_Year_Dt, Last_Model_Year_Dt, Study_Years_To_Run_Qty,
  Delete_Study_Ind, Fiscal_Year_End_Dttm, Mark_Final_Ind, Mark_Final_Comments, Processing_Model_Id, Update_User_Id, Update_Dttm)
 VALUES (@Study_Nm, @Study_Desc, @Study_Purpose_Nm, @Business_Line_Nm, @Replacement_Set_Id, @Projection_Set_Id, @Base_Study_Set_Id,
  @NonFed_Base_Set_Id, @NonFed_Projection_Set_Id, @Historical_Year_Dt, @First_Model_Year_Dt, @Last_Model_Year_Dt, @Study_Years_To_Run_Qty,
  @Delete_Study_Ind, @Fiscal_Year_End_Dttm, @Mark_Final_Ind, @Mark_Final_Comments, @Processing_Model_Id, @Update_User_Id, getdate())
 SET @IdentityValue = SCOPE_IDENTITY()
END
GO
CREATE PROCEDURE dbo.up_Study_Upd @Study_Id int, @Study_Nm nvarchar(50) = NULL, @Study_Desc nvarchar(255) = NULL, @Study_Purpose_Nm nvarchar(50) = NULL,
 @Business_Line_Nm nvarchar(50), @Replacement_Set_Id int = NULL, @Projection_Set_Id int = NULL, @Base_Study_Set_Id int = NULL,
 @NonFed_Base_Set_Id int = NULL, @NonFed_Projection_Set_Id int = NULL, @Historical_Year_Dt int, @First_Model_Year_Dt int,
 @Last_Model_Year_Dt int, @Study_Years_To_Run_Qty int, @Delete_Study_Ind bit, @Fiscal_Year_End_Dttm datetime, @Mark_Final_Ind bit,
 @Mark_Final_Comments nvarchar(255) = NULL, @Processing_Model_Id int, @Update_User_Id nvarchar(50) = NULL
AS
BEGIN
 UPDATE dbo.Study SET Study_Nm = @Study_Nm, Study_Desc = @Study_Desc, Study_Purpose_Nm = @Study_Purpose_Nm, Business_Line_Nm = @Business_Line_Nm,
  Replacement_Set_Id = @Replacement_Set_Id, Projection_Set_Id = @Projection_Set_Id, Base_Study_Set_Id = @Base_Study_Set_Id,
  NonFed_Base_Set_Id = @NonFed_Base_Set_Id, NonFed_Projection_Set_Id = @NonFed_Projection_Set_Id, Historical_Year_Dt = @Historical_Year_Dt,
  First_Model_Year_Dt = @First_Model_Year_Dt, Last_Model_Year_Dt = @Last_Model_Year_Dt, Study_Years_To_Run_Qty = @Study_Years_To_Run_Qty,
  Delete_Study_Ind = @Delete_Study_Ind, Fiscal_Year_End_Dttm = @Fiscal_Year_End_Dttm, Mark_Final_Ind = @Mark_Final_Ind,
  Mark_Final_Comments = @Mark_Final_Comments, Processing_Model_Id = @Processing_Model_Id, Update_User_Id = @Update_User_Id, Update_Dttm = getdate()
 WHERE Study_Id = @Study_Id
END
GO
CREATE PROCEDURE dbo.up_Study_GetByPK @Study_ID int
AS
BEGIN
 SELECT Study_Id, isnull(Study_Nm, '') AS Study_Nm, isnull(Study_Desc, '') AS Study_Desc, isnull(Study_Purpose_Nm, '') AS Study_Purpose_Nm,
  Business_Line_Nm, Replacement_Set_Id, Projection_Set_Id, Base_Study_Set_Id, NonFed_Base_Set_Id, NonFed_Projection_Set_Id,
  Historical_Year_Dt, First_Model_Year_Dt, Last_Model_Year_Dt, Study_Years_To_Run_Qty, Delete_Study_Ind, Fiscal_Year_End_Dttm,
  Mark_Final_Ind, Mark_Final_Comments, Processing_Model_Id, Update_User_Id, Update_Dttm
 FROM dbo.Study WHERE Study_Id = @Study_ID
END
GO
CREATE PROCEDURE dbo.up_Study_Set_Ins @Study_Set_Type_Cd nvarchar(50) = NULL, @Study_Set_Nm nvarchar(50) = NULL, @Study_Set_Desc nvarchar(255) = NULL,
 @Delete_Study_Set_Ind bit, @Update_User_Id nvarchar(50) = NULL, @IdentityValue int OUTPUT
AS
BEGIN
 INSERT INTO dbo.Study_Set (Study_Set_Type_Cd, Study_Set_Nm, Study_Set_Desc, Delete_Study_Set_Ind, Update_User_Id, Update_Dttm)
 VALUES (@Study_Set_Type_Cd, @Study_Set_Nm, @Study_Set_Desc, @Delete_Study_Set_Ind, @Update_User_Id, getdate())
 SET @IdentityValue = SCOPE_IDENTITY()
END
GO
CREATE PROCEDURE dbo.up_Repayment_Bond_Ins @Issuer_Nm nvarchar(50) = NULL, @Series_Nm nvarchar(50) = NULL, @Component_Nm nvarchar(50) = NULL,
 @Issue_Dttm datetime, @Maturity_Dttm datetime, @Interest_Rate decimal(28,10), @Refinance_Conversion_Dttm datetime, @Final_Maturity_Dttm datetime,
 @DBC_Series_Id int = NULL, @DBC_Series_Desc nvarchar(50) = NULL, @DBC_Component_Desc nvarchar(50) = NULL, @Series_Event_Type_Cd nvarchar(1),
 @DBC_Series_Event_Dttm datetime, @DBC_Series_Debt_Type_Cd nvarchar(50) = NULL, @Legacy_Bond_Type_Id int = NULL, @Bond_Type_Nm nvarchar(50) = NULL,
 @Delivery_Dttm datetime, @Initial_Principal_Amt decimal(28,10), @Current_Principal_Amt decimal(28,10), @First_Interest_Pay_Dttm datetime = NULL,
 @First_Call_Dttm datetime = NULL, @Last_Call_Dttm datetime = NULL, @First_Interest_Rate_Reset_Dttm datetime = NULL,
 @Last_Interest_Rate_Reset_Dttm datetime = NULL, @Call_Prem_Comp_Method_Cd nvarchar(50) = NULL, @DayCount_Calculation_Method_Cd nvarchar(50) = NULL,
 @Interest_Calculation_Method_Cd nvarchar(50) = NULL, @Interest_Payment_Frequency_Qty int = NULL, @Interest_Pay_Option_Cd nvarchar(50) = NULL,
 @Denomination_Amt decimal(28,10) = NULL, @Maturity_Denomination_Amt decimal(28,10) = NULL, @Rate_Forward_Id int = NULL, @Rate_Spread_Id int = NULL,
 @Required_Forward_Cd nvarchar(50) = NULL, @Amortization_Redemption_Type_Cd nvarchar(50) = NULL, @Call_Redemption_Type_Cd nvarchar(50) = NULL,
 @Minimum_Call_Amt decimal(28,10) = NULL, @Call_Premium_Amt decimal(28,10) = NULL, @Partial_call_Allowed_Ind bit = NULL, @Callability_Ind bit = NULL,
 @Rollability_Ind bit = NULL, @Taxable_Ind bit = NULL, @Interest_Rate_Reset_Frequency_Qty int = NULL, @Interest_Compounding_Frequency_Qty int = NULL,
 @Payment_Plan_Ind bit, @UpdateUserId nvarchar(50) = NULL, @IdentityValue int OUTPUT
AS
BEGIN
 INSERT INTO dbo.Repayment_Bond (Issuer_Nm, Series_Nm, Issue_Dttm, Delivery_Dttm, First_Call_Dttm, First_Interest_Pay_Dttm, Refinance_Conversion_Dttm,
  Maturity_Dttm, Final_Maturity_Dttm, Bond_Type_Nm, Legacy_Bond_Type_Id, Component_Nm, DBC_Component_Desc, DBC_Series_Id, DBC_Series_Desc,
  Series_Event_Type_Cd, DBC_Series_Event_Dttm, DBC_Series_Debt_Type_Cd, Initial_Principal_Amt, Current_Principal_Amt, Interest_Rate,
  Interest_Payment_Frequency_Qty, Interest_Rate_Reset_Frequency_Qty, Interest_Compounding_Frequency_Qty, Interest_Calculation_Method_Cd,
  Interest_Pay_Option_Cd, Rate_Forward_Id, Rate_Spread_Id, Required_Forward_Cd, Call_Prem_Comp_Method_Cd, DayCount_Calculation_Method_Cd,
  Amortization_Redemption_Type_Cd, Call_Redemption_Type_Cd, Minimum_Call_Amt, Partial_Call_Allowed_Ind, Callability_Ind, Rollability_Ind,
  Taxable_Ind, Denomination_Amt, Maturity_Denomination_Amt, First_Interest_Rate_Reset_Dttm, Last_Interest_Rate_Reset_Dttm, Last_Call_Dttm,
  Payment_Plan_Ind, Update_User_Id, Update_Dttm, Call_Premium_Amt)
 VALUES (@Issuer_Nm, @Series_Nm, @Issue_Dttm, @Delivery_Dttm, @First_Call_Dttm, @First_Interest_Pay_Dttm, @Refinance_Conversion_Dttm,
  @Maturity_Dttm, @Final_Maturity_Dttm, @Bond_Type_Nm, @Legacy_Bond_Type_Id, @Component_Nm, @DBC_Component_Desc, @DBC_Series_Id, @DBC_Series_Desc,
  @Series_Event_Type_Cd, @DBC_Series_Event_Dttm, @DBC_Series_Debt_Type_Cd, @Initial_Principal_Amt, @Current_Principal_Amt, @Interest_Rate,
  @Interest_Payment_Frequency_Qty, @Interest_Rate_Reset_Frequency_Qty, @Interest_Compounding_Frequency_Qty, @Interest_Calculation_Method_Cd,
  @Interest_Pay_Option_Cd, @Rate_Forward_Id, @Rate_Spread_Id, @Required_Forward_Cd, @Call_Prem_Comp_Method_Cd, @DayCount_Calculation_Method_Cd,
  @Amortization_Redemption_Type_Cd, @Call_Redemption_Type_Cd, @Minimum_Call_Amt, isnull(@Partial_call_Allowed_Ind, 0), isnull(@Callability_Ind, 0),
  isnull(@Rollability_Ind, 0), isnull(@Taxable_Ind, 0), @Denomination_Amt, @Maturity_Denomination_Amt, @First_Interest_Rate_Reset_Dttm,
  @Last_Interest_Rate_Reset_Dttm, @Last_Call_Dttm, @Payment_Plan_Ind, @UpdateUserId, getdate(), @Call_Premium_Amt)
 SET @IdentityValue = SCOPE_IDENTITY()
END
GO
CREATE PROCEDURE dbo.up_Bond_Set_Ins @Repayment_Bond_Id int, @Study_Set_Id int, @Year_Nbr int = NULL, @Update_User_Id nvarchar(50) = NULL
AS
BEGIN
 INSERT INTO dbo.Bond_Set (Repayment_Bond_Id, Study_Set_Id, Year_Nbr, Update_User_Id, Update_Dttm)
 VALUES (@Repayment_Bond_Id, @Study_Set_Id, @Year_Nbr, @Update_User_Id, getdate())
END
GO
CREATE PROCEDURE dbo.up_Expense_Ins @Study_Set_Id int, @Series_Event_Type_Cd nvarchar(1), @Issuer_Nm nvarchar(50) = NULL, @Series_Nm nvarchar(50) = NULL,
 @Component_Nm nvarchar(50) = NULL, @First_Int_Pay_Dttm datetime, @Maturity_Dttm datetime, @Issue_Dttm datetime, @Int_Pay_Frequency_Qty int,
 @Payment_Dttm datetime, @Adjustment_Nm nvarchar(50) = NULL, @Adjustment_Amt decimal(28,10), @Update_User_Id nvarchar(50) = NULL
AS
BEGIN
 INSERT INTO dbo.Expense (Study_Set_Id, Series_Event_Type_Cd, Issuer_Nm, Series_Nm, Component_Nm, First_Int_Pay_Dttm, Maturity_Dttm, Issue_Dttm,
  Int_Pay_Frequency_Qty, Payment_Dttm, Adjustment_Nm, Adjustment_Amt, Update_User_Id, Update_Dttm)
 VALUES (@Study_Set_Id, @Series_Event_Type_Cd, @Issuer_Nm, @Series_Nm, @Component_Nm, @First_Int_Pay_Dttm, @Maturity_Dttm, @Issue_Dttm,
  @Int_Pay_Frequency_Qty, @Payment_Dttm, @Adjustment_Nm, @Adjustment_Amt, @Update_User_Id, getdate())
END
GO
CREATE PROCEDURE dbo.up_RunTime_Ins @Study_Id int, @Runtime_Nm nvarchar(50) = NULL, @Runtime_Dttm datetime, @Runtime_Desc nvarchar(255) = NULL,
 @Update_User_Id nvarchar(50) = NULL, @IdentityValue int OUTPUT
AS
BEGIN
 INSERT INTO dbo.RunTime (Study_Id, Runtime_Nm, Runtime_Dttm, Runtime_Desc, Update_User_Id, Update_Dttm)
 VALUES (@Study_Id, @Runtime_Nm, @Runtime_Dttm, @Runtime_Desc, @Update_User_Id, getdate())
 SET @IdentityValue = SCOPE_IDENTITY()
END
GO
CREATE PROCEDURE dbo.up_Payment_Rate_Curve_Ins @Series_Value_Id int, @Interval_Nbr int, @Interval_Rate decimal(28,10), @Update_User_Id nvarchar(50) = NULL
AS
BEGIN
 INSERT INTO dbo.Payment_Rate_Curve (Series_Value_Id, Interval_Nbr, Interval_Rate, Update_User_Id, Update_Dttm)
 VALUES (@Series_Value_Id, @Interval_Nbr, @Interval_Rate, @Update_User_Id, getdate())
END
GO
CREATE PROCEDURE dbo.up_Rate_Forward_Ins @Rate_Type_Nm nvarchar(50), @Rate_Forward_File_Nm nvarchar(255) = NULL, @Rate_Forward_File_Load_Dt datetime,
 @Revision_Nbr int, @Update_User_Id nvarchar(50) = NULL, @IdentityValue int OUTPUT
AS
BEGIN
 INSERT INTO dbo.Rate_Forward (Rate_Type_Nm, Rate_Forward_File_Nm, Rate_Forward_File_Load_Dt, Revision_Nbr, Update_User_Id, Update_Dttm)
 VALUES (@Rate_Type_Nm, @Rate_Forward_File_Nm, @Rate_Forward_File_Load_Dt, @Revision_Nbr, @Update_User_Id, getdate())
 SET @IdentityValue = SCOPE_IDENTITY()
END
GO
CREATE PROCEDURE dbo.up_Cash_Flow_Assumption_Ins @Study_Id int = NULL, @Fiscal_Year_Dt int, @Classification_Cd nvarchar(50), @Global_Scope_Ind bit,
 @UpdateUserId nvarchar(50) = NULL, @IdentityValue int OUTPUT
AS
BEGIN
 INSERT INTO dbo.Cash_Flow_Assumption (Study_Id, Fiscal_Year_Dt, Classification_Cd, Global_Scope_Ind, Update_User_Id, Update_Dttm)
 VALUES (@Study_Id, @Fiscal_Year_Dt, @Classification_Cd, @Global_Scope_Ind, @UpdateUserId, getdate())
 SET @IdentityValue = SCOPE_IDENTITY()
END
GO
CREATE PROCEDURE dbo.up_Debt_Service_Offset_Ins @Cash_Flow_Assumption_Id int, @Year_Nbr int, @Debt_Service_Offset_Amt decimal(28,10),
 @Update_User_Id nvarchar(50) = NULL
AS
BEGIN
 INSERT INTO dbo.Debt_Service_Offset (Cash_Flow_Assumption_Id, Year_Nbr, Debt_Service_Offset_Amt, Update_User_Id, Update_Dttm)
 VALUES (@Cash_Flow_Assumption_Id, @Year_Nbr, @Debt_Service_Offset_Amt, @Update_User_Id, getdate())
END
GO
-- NOCOUNT ON: deleting no rows is not a failure (the caller accepts RowsDeleted >= 0).
CREATE PROCEDURE dbo.up_Debt_Service_Offset_Del_All @Cash_Flow_Assumption_Id int, @UpdateUserId nvarchar(50) = NULL, @RowsDeleted int OUTPUT
AS
BEGIN
 SET NOCOUNT ON
 DELETE FROM dbo.Debt_Service_Offset WHERE Cash_Flow_Assumption_Id = @Cash_Flow_Assumption_Id
 SET @RowsDeleted = @@ROWCOUNT
END
GO
CREATE PROCEDURE dbo.up_Cash_Flow_Assumption_Del_All @Cash_Flow_Assumption_Id int, @UpdateUserId nvarchar(50) = NULL, @RowsDeleted int OUTPUT
AS
BEGIN
 SET NOCOUNT ON
 DELETE FROM dbo.Cash_Flow_Assumption WHERE Cash_Flow_Assumption_Id = @Cash_Flow_Assumption_Id
 SET @RowsDeleted = @@ROWCOUNT
END
GO
