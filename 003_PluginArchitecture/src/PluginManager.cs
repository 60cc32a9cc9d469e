/*
 * Builds and serves a catalogue of plugin instances. LoadPlugins, run by the constructor, gets a
 * PluginFinder through a temporary AppDomain, searches the configured plugins directory and
 * unloads that domain. It then instantiates every found class in the current domain, filing each
 * under its context and under the Operation the instance itself reports. The lookup methods only
 * read that catalogue and return null or an empty dictionary when the context, operation or list
 * is missing, including before any plugin was found.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Reflection;
using System.Security.Permissions;
namespace PluginArchitecture
{
    [Serializable()]
    public class PluginManager
    {
        private string PluginsDirectory;
        /// <summary>
        /// Maps context, then operation, to plugin instances in load order. It stays null until a
        /// search returns at least one context.
        /// </summary>
        private Dictionary<PluginContext, Dictionary<PluginOperation, List<IRepaymentsPlugin>>> _PluginList;
        private string FinderPath;
        public AppDomain PluginsDomain;
        public PluginManager()
        {
            PluginsDirectory = PluginUtils.GetPluginsPath();
            // The finder is created from this library's own file by full type name, so
            // PluginFinder must live in the same assembly as this class.
            FinderPath = Assembly.GetExecutingAssembly().Location;
            LoadPlugins();
        }


        [SecurityPermissionAttribute(SecurityAction.Assert, ControlAppDomain = true)]
        public void LoadPlugins()
        {
            //Create application domain to query assemblies
            AppDomain domainFinder = AppDomain.CreateDomain("PluginFinder");
            PluginFinder pluginFinder = (PluginFinder)domainFinder.CreateInstanceFromAndUnwrap(FinderPath, "PluginArchitecture.PluginFinder");
            //Search for Plugin DLLs
            var PluginDictionary = pluginFinder.Search(PluginsDirectory);
            //Unload domain
            AppDomain.Unload(domainFinder);
            int TotalPlugins;
            int i;
            string ClassName;
            //Store list of plugins in plugin list
            if (PluginDictionary.Count > 0)
            {
                //Communication from your program with the plugins is done through the AppDomain.
                PluginsDomain = AppDomain.CurrentDomain;
                // A non-empty search result replaces the whole catalogue, so plugins removed from
                // the directory disappear on reload.
                _PluginList = new Dictionary<PluginContext, Dictionary<PluginOperation, List<IRepaymentsPlugin>>>();
                foreach (PluginContext key in PluginDictionary.Keys)
                {
                    if (!_PluginList.ContainsKey(key))
                        _PluginList[key] = new Dictionary<PluginOperation, List<IRepaymentsPlugin>>();
                    foreach (string key2 in PluginDictionary[key].Keys)
                    {
                        TotalPlugins = PluginDictionary[key][key2].Count;
                        if (TotalPlugins > 0)
                        {
                            if (File.Exists(key2))
                            {
                                //Instantiate our plugins.
                                for (i = 0; i < TotalPlugins; i++)
                                {
                                    ClassName = PluginDictionary[key][key2][i];
                                    // Every class tagged with PluginContextAttribute must
                                    // implement IRepaymentsPlugin, otherwise this cast throws and
                                    // loading stops.
                                    IRepaymentsPlugin plugin = (IRepaymentsPlugin)PluginsDomain.CreateInstanceFromAndUnwrap(key2, ClassName);
                                    if (plugin != null)
                                    {
                                        // Grouping uses the instance's Operation property, not
                                        // PluginOperationAttribute, so the attribute alone does
                                        // not decide where a plugin is filed.
                                        PluginOperation op = plugin.Operation;
                                        if (!_PluginList[key].ContainsKey(op))
                                            _PluginList[key][op] = new List<IRepaymentsPlugin>();
                                        _PluginList[key][op].Add(plugin);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// First means first loaded, which follows file enumeration order and then type order
        /// within each file.
        /// </summary>
        public IRepaymentsPlugin GetFirstPlugin(PluginContext pc, PluginOperation op)
        {
            IRepaymentsPlugin plugin = null;
            if (_PluginList != null && _PluginList.ContainsKey(pc) && _PluginList[pc].ContainsKey(op) && _PluginList[pc][op] != null && _PluginList[pc][op].Count>0)
            {
                plugin = _PluginList[pc][op][0];
            }
            return plugin;
        }

        /// <summary>
        /// Results are keyed by Name case-sensitively. If two plugins share a name, the later one
        /// in load order replaces the earlier.
        /// </summary>
        public Dictionary<string,IRepaymentsPlugin> GetAllPlugins(PluginContext pc, PluginOperation op)
        {
            Dictionary<string, IRepaymentsPlugin> plugins = new Dictionary<string, IRepaymentsPlugin>();
            if (_PluginList != null && _PluginList.ContainsKey(pc) && _PluginList[pc].ContainsKey(op) && _PluginList[pc][op] != null && _PluginList[pc][op].Count > 0)
            {
                for (int i = 0; i < _PluginList[pc][op].Count; i++)
                {
                    string name = _PluginList[pc][op][i].Name;
                    plugins[name] = _PluginList[pc][op][i];
                }
            }
            return plugins;
        }
        

        public IRepaymentsPlugin GetPluginByName(PluginContext pc, PluginOperation op, string Name)
        {
            IRepaymentsPlugin plugin = null;
            // A zero value for either enum counts as no selection and yields null, as does a null
            // or empty name. The name match ignores case, e.g. "Standard" finds "STANDARD".
            if (pc != 0 && op != 0 && Name!=null && Name.Length>0)
            {
                if (_PluginList != null && _PluginList.ContainsKey(pc) && _PluginList[pc].ContainsKey(op) && _PluginList[pc][op] != null && _PluginList[pc][op].Count > 0)
                {
                    foreach (IRepaymentsPlugin p in _PluginList[pc][op])
                    {
                        if (p.Name.ToLower() == Name.ToLower())
                        {
                            plugin = p;
                            break;
                        }
                    }
                }
            }
            return plugin;
        }

        public IRepaymentsPlugin GetPluginByNameAndVersion(PluginContext pc, PluginOperation op, string Name, string Version)
        {
            IRepaymentsPlugin plugin = null;
            // Follows the same rules as GetPluginByName, but the version is also required and is
            // compared without regard to case. The first plugin matching both wins.
            if (pc != 0 && op != 0 && Name != null && Name.Length>0 && Version!=null && Version.Length>0)
            {
                if (_PluginList != null && _PluginList.ContainsKey(pc) && _PluginList[pc].ContainsKey(op) && _PluginList[pc][op] != null && _PluginList[pc][op].Count > 0)
                {
                    foreach (IRepaymentsPlugin p in _PluginList[pc][op])
                    {
                        if (p.Name.ToLower() == Name.ToLower() && p.Version.ToLower() == Version.ToLower())
                        {
                            plugin = p;
                            break;
                        }
                    }
                }
            }
            return plugin;
        }
 
        /// <summary>
        /// Exposes the live catalogue rather than a copy, and assigning it replaces what every
        /// lookup method reads.
        /// </summary>
        public Dictionary<PluginContext, Dictionary<PluginOperation, List<IRepaymentsPlugin>>> PluginList
        {
            get { return _PluginList; }
            set { _PluginList = value; }
        }

        
    }
}
