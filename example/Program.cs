using System;
using System.IO;
using System.Web;
using System.Web.Hosting;
using PluginArchitecture;

namespace RepaymentsExample
{
    // Does the part of the web application that hosted the model: an ASP.NET application domain for the
    // site folder (its Web.config is the config file), a request so that MapPath("~") answers, then one
    // model run for a study and user.
    public class ModelHost : MarshalByRefObject
    {
        public int RunStudy(int StudyID, string UserID)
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
            if (args.Length != 2)
            {
                Console.Error.WriteLine("usage: RepaymentsExample.exe <study id> <user id>");
                return 2;
            }
            ModelHost host = (ModelHost)ApplicationHost.CreateApplicationHost(typeof(ModelHost), "/", AppDomain.CurrentDomain.BaseDirectory);
            return host.RunStudy(int.Parse(args[0]), args[1]) > 0 ? 0 : 1;
        }
    }
}
