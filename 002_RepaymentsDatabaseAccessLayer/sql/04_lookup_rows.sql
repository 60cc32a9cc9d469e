-- Lookup rows, spelled as the PluginArchitecture enums are read back:
-- Legacy_Bond_Type and Context by member name, Bond_Timeline by [DefaultValue], Bond_Type by [Description].
INSERT INTO dbo.Legacy_Bond_Type (Legacy_Bond_Type_Id, Legacy_Bond_Type_Nm) VALUES
 (1, N'Irrigation'),
 (2, N'Appropriation'),
 (3, N'Treasury'),
 (4, N'NonFederal'),
 (5, N'Federal'),
 (6, N'Municipal'),
 (7, N'Other'),
 (8, N'LMR'),
 (9, N'CheckTheEconomy'),
 (10, N'COP'),
 (11, N'RunningRates'),
 (12, N'Refund'),
 (13, N'Refin'),
 (14, N'NewMoney'),
 (15, N'RefundRefin'),
 (16, N'HardwiredAmortization'),
 (17, N'CallRedemption')
GO
INSERT INTO dbo.Bond_Timeline (Bond_Timeline_Id, Bond_Timeline_Nm) VALUES
 (1, N'Historical'),
 (2, N'Projected'),
 (3, N'Replacement'),
 (4, N'Forecast')
GO
INSERT INTO dbo.Bond_Type (Bond_Type_Id, Bond_Type_Nm) VALUES
 (1, N'Bond'),
 (2, N'Expense'),
 (3, N'Negative Bond'),
 (4, N'Note'),
 (5, N'Law'),
 (6, N'Fixed')
GO
INSERT INTO dbo.Context (Context_Id, Context_Nm) VALUES
 (1, N'Assignments'),
 (2, N'Adjustments'),
 (3, N'Call_Filtering'),
 (4, N'Call_Ranking'),
 (5, N'Call_Priority'),
 (6, N'Exceptions'),
 (7, N'Limit_Processing'),
 (8, N'Timeframe')
GO
-- Placeholder settings: fiscal year ends 30 September (only month and day are used); 20-year model and study spans.
INSERT INTO dbo.Global_Settings (Global_Settings_Id, Study_Years_to_Run_Qty, Fiscal_Year_End_Dttm, Transmission_Model_Year_Qty,
 Generation_Model_Year_Qty, Update_User_Id, Update_Dttm) VALUES (1, 20, '2000-09-30', 20, 20, N'setup', '2000-01-01')
GO
