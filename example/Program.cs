using System;
using System.IO;
using System.Web;
using System.Web.Hosting;
using PluginArchitecture;
using RepaymentsDatabaseAccessLayer;

namespace RepaymentsExample
{
    // Does the part of the web application that hosted the model: an ASP.NET application domain for the
    // site folder (its Web.config is the config file), a request so that MapPath("~") answers, then one
    // model run for a study and user, and optionally the run's study context written to a workbook file.
    public class ModelHost : MarshalByRefObject
    {
        public int RunStudy(int StudyID, string UserID, string WorkbookFile)
        {
            HttpContext.Current = new HttpContext(new SimpleWorkerRequest("", "", new StringWriter()));
            string connStr = Lanvitor.Configuration.ConfigurationManager.GetSettingForEnvironment("RepaymentsConnection");
            AppDomain RunnerDomain = PluginUtils.CreateModelRuntimeDomain(StudyID, UserID);
            try
            {
                IRepaymentModel model = PluginUtils.GetRepaymentModel(RunnerDomain);
                model.Initialize(connStr, StudyID, UserID);
                Console.WriteLine("Initialized study {0}: {1}", StudyID, model.RuntimeContext.StudyContext.StudyParams.StudyName);
                model.Run();
                Console.WriteLine("Ran: {0} result years", model.RuntimeContext.Results.Count);
                int runID = model.SaveResults();
                Console.WriteLine("Saved results as run {0}", runID);
                if (WorkbookFile != null)
                {
                    Repayments_Database source = new Repayments_Database(connStr);
                    source.DataSet = (IRepaymentsDataSet)model.RuntimeContext.StudyContext;
                    FileSystem workbook = new FileSystem();
                    workbook.Filename = WorkbookFile;
                    new DataImport_Export(source, workbook).PerformTransfer();
                    workbook.Close();
                    Console.WriteLine("Wrote workbook {0}", WorkbookFile);
                }
                return runID;
            }
            finally
            {
                AppDomain.Unload(RunnerDomain);
            }
        }
    }

    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 2 && args.Length != 3)
            {
                Console.Error.WriteLine("usage: RepaymentsExample.exe <study id> <user id> [<workbook file>]");
                return 2;
            }
            ModelHost host = (ModelHost)ApplicationHost.CreateApplicationHost(typeof(ModelHost), "/", AppDomain.CurrentDomain.BaseDirectory);
            return host.RunStudy(int.Parse(args[0]), args[1], args.Length == 3 ? Path.GetFullPath(args[2]) : null) > 0 ? 0 : 1;
        }
    }
}
