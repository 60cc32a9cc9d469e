/*
 * Builds the parts of a restricted AppDomain for running a repayment model: the plugins path from
 * configuration, a permission set, and the strong names of assemblies that get full trust.
 * CreateModelRuntimeDomain combines them into a new domain that copies the current domain's setup
 * and evidence. GetRepaymentModel then instantiates the model class inside such a domain and
 * returns the unwrapped object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Reflection;
using System.Web;
using System.Web.Hosting;
using System.Configuration;
using System.Security;
using System.Security.Policy;
using System.Security.Permissions;
using System.Data.SqlClient;
namespace PluginArchitecture
{
    public class PluginUtils
    {
        /// <summary>
        /// Rebuilds a StrongName from the assembly's public key, simple name and version. An
        /// assembly without a public key raises InvalidOperationException rather than returning
        /// null.
        /// </summary>
        public static StrongName GetStrongName(Assembly assembly)
        {
            if (assembly == null) throw new ArgumentNullException("assembly");
            AssemblyName assemblyName = assembly.GetName();
            byte[] publicKey = assemblyName.GetPublicKey();
            if (publicKey == null || publicKey.Length == 0)
                throw new InvalidOperationException(String.Format("{0} is not strongly named", assembly));
            StrongNamePublicKeyBlob keyBlob = new StrongNamePublicKeyBlob(publicKey);
            return new StrongName(keyBlob, assemblyName.Name, assemblyName.Version);
        }

        public static AppDomain CreateModelRuntimeDomain(int StudyID, string UserID)
        {
            string pluginsPath = PluginUtils.GetPluginsPath();
            string webPath = HostingEnvironment.MapPath("~");

            AppDomainSetup adSetup = new AppDomainSetup();
            adSetup.ApplicationBase = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
            adSetup.ApplicationName = AppDomain.CurrentDomain.SetupInformation.ApplicationName;
            adSetup.ConfigurationFile = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
            adSetup.PrivateBinPath = AppDomain.CurrentDomain.SetupInformation.PrivateBinPath;
            adSetup.PrivateBinPathProbe = AppDomain.CurrentDomain.SetupInformation.PrivateBinPathProbe;
            adSetup.ShadowCopyFiles = AppDomain.CurrentDomain.SetupInformation.ShadowCopyFiles;
            adSetup.DynamicBase = AppDomain.CurrentDomain.SetupInformation.DynamicBase;
            Evidence evidence = AppDomain.CurrentDomain.Evidence;
            Evidence ev = new Evidence(evidence);

            // Code in the new domain gets only execution, unrestricted SQL client access, and read
            // access to the plugins folder, the web root and the application base.
            PermissionSet permissions = PluginUtils.GetRuntimePermissions(new string[] { pluginsPath, webPath, AppDomain.CurrentDomain.SetupInformation.ApplicationBase });
            // Assemblies listed here run with full trust inside the otherwise limited domain.
            // Names whose files are missing or not strongly named are left out.
            StrongName[] strongNames = PluginUtils.GetStrongNames(pluginsPath, "DynamicRepaymentsObjectModel.dll", "PluginArchitecture.dll");
            long Ticks = DateTime.Now.Ticks;
            // Study ID, user ID and the current tick count make each domain name distinct; e.g.
            // study 12 and user u1 give "Model_12_u1_" followed by the ticks.
            AppDomain RunnerDomain = AppDomain.CreateDomain(String.Format("Model_{0}_{1}_{2}", StudyID, UserID, Ticks), ev, adSetup, permissions, strongNames);
            return RunnerDomain;
        }
        public static IRepaymentModel GetRepaymentModel(AppDomain RunnerDomain)
        {
            string pluginsPath = PluginUtils.GetPluginsPath();
            // The model instance is created inside RunnerDomain and reaches the caller through
            // Unwrap.
            IRepaymentModel RepayModel = (IRepaymentModel)Activator.CreateInstanceFrom(
                RunnerDomain,
                pluginsPath + "/DynamicRepaymentsObjectModel.dll",
                "DynamicRepaymentsAlgorithm.RepaymentModel").Unwrap();
            return RepayModel;
        }
        public static StrongName[] GetStrongNames(string pluginsPath, params string[] Names)
        {
            List<StrongName> strongNames = new List<StrongName>();
            // Both separators become forward slashes and one trailing slash is ensured, so
            // "C:\app\plugins" and "\X.dll" join as "C:/app/plugins/X.dll".
            pluginsPath = pluginsPath.Replace("\\", "/");
            if (!pluginsPath.EndsWith("/"))
                pluginsPath += "/";
            foreach (string N in Names)
            {
                string Name = N.Replace("\\", "/");
                if (Name.StartsWith("/"))
                    Name = Name.Substring(1);
                string filename = pluginsPath + Name;
                if (File.Exists(filename))
                {
                    // Any load or strong-name failure, including an unsigned assembly, is
                    // swallowed, so that file is simply absent from the result.
                    try
                    {
                        Assembly assembly = Assembly.ReflectionOnlyLoadFrom(filename);
                        if (assembly != null)
                        {
                            StrongName StrongName = PluginUtils.GetStrongName(assembly);
                            if (StrongName != null)
                            {
                                strongNames.Add(StrongName);
                            }
                        }
                    }
                    catch (Exception)
                    { }
                }
            }
            return strongNames.ToArray();
        }
        public static string GetPluginsPath()
        {
            string pluginDirectory = ConfigurationManager.AppSettings["PluginDirectory"];
            // The setting is appended with no separator, so it must begin with one; e.g. directory
            // C:\site and setting \Plugins give C:\site\Plugins. A missing setting leaves just the
            // config directory.
            string pluginsPath = Path.GetDirectoryName(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile) + pluginDirectory;
            return pluginsPath;
        }
        public static PermissionSet GetRuntimePermissions(string[] Paths)
        {
            // Starts from no permissions, so only the three grants added below apply.
            PermissionSet permSet = new PermissionSet(PermissionState.None);
            permSet.AddPermission(new SecurityPermission(SecurityPermissionFlag.Execution));
            permSet.AddPermission(new
                  SqlClientPermission(PermissionState.Unrestricted));
            FileIOPermission filePermission = new FileIOPermission(PermissionState.None);
            filePermission.AddPathList(FileIOPermissionAccess.Read, Paths);
            permSet.AddPermission(filePermission);
            return permSet;
        }
    }
}
