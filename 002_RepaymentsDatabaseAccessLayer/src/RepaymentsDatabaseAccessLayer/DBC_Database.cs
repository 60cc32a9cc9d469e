/*
 * A concrete DB_DS subclass that keeps the base constructor's defaults but replaces all four data
 * source actions. Open, Close, Read and Write on it therefore reach these overrides instead of
 * DB_DS's connection handling, and each one throws a System.Exception.
 */
using System;

namespace RepaymentsDatabaseAccessLayer
{
    [Serializable]
    public class DBC_Database : DB_DS 
    {
        
        public DBC_Database()
            : base()
        {
       
 
        }

        protected override void PerformWriteAction()
        {
            throw new System.Exception("The method or operation is not implemented.");
        }

        protected override void PerformReadAction()
        {
            throw new System.Exception("The method or operation is not implemented.");
        }

        protected override bool PerformCloseAction()
        {
            bool Ret = false;

            throw new System.Exception("The method or operation is not implemented.");
        }

        protected override bool PerformOpenAction()
        {
            bool Ret = false;

            throw new System.Exception("The method or operation is not implemented.");
        }
    }
}
