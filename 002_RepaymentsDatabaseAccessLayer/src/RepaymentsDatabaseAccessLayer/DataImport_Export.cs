/*
 * Copies data between two repayments data sources. The "From" source is read first if its DataSet
 * is null. Its DataSet is then assigned to the "To" source, which is written out.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace RepaymentsDatabaseAccessLayer
{
    [Serializable]
    public class DataImport_Export
    {
        private RepaymentsDataSource ImportDS;
        private RepaymentsDataSource ExportDS;

        public DataImport_Export(RepaymentsDataSource From, RepaymentsDataSource To)
        {
            // The constructor's "From" argument is the export side and "To" is the import side.
            ExportDS = From;
            ImportDS = To;
        }

        public void PerformTransfer()
        {
            try
            {
                if (ExportDS.DataSet == null)
                {
                    ExportDS.Read();
                }

                this.ImportDS.DataSet = ExportDS.DataSet;
                this.ImportDS.Write();
            }
            catch
            {
                throw;
            }
        }
    
    }
}
