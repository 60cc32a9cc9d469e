/*
 * Base for repayment data sources. The public Open, Close, Read and Write methods delegate to the
 * abstract Perform actions that subclasses supply, and the repayment data set they work on is held
 * in rds.
 */
using System;

namespace RepaymentsDatabaseAccessLayer
{
    [Serializable]
    public abstract class RepaymentsDataSource
    {
        protected PluginArchitecture.IRepaymentsDataSet rds;
        
        public RepaymentsDataSource()
        {
            rds = null;
        }


        protected abstract void PerformWriteAction(); 
        protected abstract void PerformReadAction();
        protected abstract bool PerformCloseAction();
        protected abstract bool PerformOpenAction();

        public PluginArchitecture.IRepaymentsDataSet DataSet
        {
            get
            {
                return rds;
            }
            set
            {
                rds = value;
            }
        }

        /// <summary>
        /// Writes nothing when no data set is attached or when the data set reports no data.
        /// </summary>
        public void Write()
        {
            if (rds != null)
            {
                if (rds.ContainsData)
                {
                    PerformWriteAction();
                }
            }
        }
        
        public void Read()
        {
            // Read always has a target: a new RepaymentContext is attached when none is set.
            if (rds == null)
            {
                rds = new DynamicRepaymentsAlgorithm.RepaymentContext();
            }
            
            PerformReadAction();
        }

        public bool Open()
        {
            return PerformOpenAction();
        }
        
        public bool Close()
        {
            return PerformCloseAction();
        }
    }
}
