/*
 * Hosts the cluster configuration wizard. The constructor loads every page so the form fits the
 * largest one, and leaving the welcome or options page rebuilds the page list for the chosen
 * cluster type and option. A failover choice instead launches a separate program from the bin
 * folder and closes the form; other types first read cluster and server data into the wizard data
 * object. The summary helpers turn that data into styled text entries. DoWorkflow runs the
 * install, add or uninstall step of an ExchangeWorkflow or HyperVWorkflow on a background thread,
 * then moves to the last page on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

using zennono.Properties;

namespace zennono
{
    /// <summary>
    /// The program's main form. It makes every page once; leaving the welcome page and the
    /// options page sets Pages to new pages along the path of the chosen cluster type and
    /// option, and the step bar follows that path.
    /// </summary>
    class ClusterConfigWizard : WizardBase
    {
        #region Nested types

        /// <summary>
        /// Failover never gets past the welcome page in OnWizardNext; any other value picks the
        /// Exchange or HyperV workflow, options page and labels.
        /// </summary>
        public enum ClusterTypes { Failover, HyperV, Exchange }

        /// <summary>
        /// Display builds a path that ends at the summary page, with no progress or result page,
        /// and DoWorkflow's switch has no case for it.
        /// </summary>
        public enum ClusterConfigOptions { Install, Add, Uninstall, Display }

        public enum CompletionStatus { NotStarted, InProgress, Success, Fail }

        public enum IconTypes { Error, Warning, Info, CheckMark }

        #endregion

        #region Private data members

        /// <summary>
        /// Launched from the bin folder when the failover type is chosen; the wizard closes right
        /// after starting it.
        /// </summary>
        private const string FailoverProgramName = "GarladexClusterConfiguration.exe";

        /// <summary>
        /// One status object for the whole process, reached through the static StatusData property;
        /// DoWorkflow clears it before every run.
        /// </summary>
        private static StatusData statusData = new StatusData();

        /// <summary>
        /// Maps each page type to its step-bar label. Its keys are also the full page set loaded at
        /// start, and SetPath looks up every path page here, so a page type missing from this map
        /// would throw KeyNotFoundException.
        /// </summary>
        private readonly Dictionary<Type, string> stepNames = new Dictionary<Type, string>();

        #endregion

        #region Constructors

        /// <summary>
        /// The base gets the data object that the Data property later casts back, and starts with
        /// only the Next and Cancel buttons.
        /// </summary>
        public ClusterConfigWizard()
            : base(new ClusterConfigWizardData(), WizardButtons.Next | WizardButtons.Cancel)
        {
            Text = Resources.Application_Name;
            RestartButtonText = Resources.Button_Text_Rerun;

            // Several page types share a label (Options, Nodes, Node IPs), so the step bar uses
            // the same names whichever branch is taken.
            stepNames.Add(typeof(WizardPageWelcome), "Welcome");
            stepNames.Add(typeof(WizardPageHyperVOptions), "Options");
            stepNames.Add(typeof(WizardPageExchangeOptions), "Options");
            stepNames.Add(typeof(WizardPagePrerequisites), "Prerequisites");
            stepNames.Add(typeof(WizardPageHyperVInstallNodes), "Nodes");
            stepNames.Add(typeof(WizardPageHyperVInstallNodeIPs), "Node IPs");
            stepNames.Add(typeof(WizardPageHyperVInstallAgentSettings), "Agent");
            stepNames.Add(typeof(WizardPageHyperVInstallServerSettings), "Server");
            stepNames.Add(typeof(WizardPageHyperVAddNodes), "Nodes");
            stepNames.Add(typeof(WizardPageHyperVAddNodeIPs), "Node IPs");
            stepNames.Add(typeof(WizardPageHyperVUninstallNodes), "Nodes");
            stepNames.Add(typeof(WizardPageSummary), "Summary");
            stepNames.Add(typeof(WizardPageProgress), "Progress");
            stepNames.Add(typeof(WizardPageResult), "Result");

            // Every page is added once, so the form sizes itself to the largest of them.
            ResetPagesList(new List<Type>(stepNames.Keys));
        }

        #endregion

        #region Public properties

        public static StatusData StatusData
        {
            get { return statusData; }
        }

        /// <summary>
        /// The client's bin folder: the folder of this exe, with a trailing separator.
        /// </summary>
        public string GarladexInstBinDir
        {
            // Built from the assembly's location rather than the working directory. The added
            // separator lets callers append a file name directly, as DoesSupportDllExist and
            // StartFailoverProgram do.
            get { return Path.GetDirectoryName(typeof(ClusterConfigWizard).Assembly.Location) + Path.DirectorySeparatorChar; }
        }

        /// <summary>
        /// The var folder beside the bin folder, with a trailing separator.
        /// </summary>
        public string GarladexInstVarDir
        {
            // GetFullPath resolves the "..": a bin folder C:\App\bin\ gives C:\App\var\.
            get { return Path.GetFullPath(Path.Combine(GarladexInstBinDir, "..", "var")) + Path.DirectorySeparatorChar; }
        }

        private ClusterConfigWizardData Data
        {
            // WizardsData is the object passed to the base constructor, so this cast holds for the
            // form's lifetime.
            get { return (ClusterConfigWizardData)WizardsData; }
        }

        #endregion

        #region Public methods

        public bool DoesSupportDllExist()
        {
            return File.Exists(GarladexInstBinDir + WorkflowBase.supportDllName);
        }

        public Icon GetIcon(IconTypes iconType)
        {
            Bitmap bitmap;
            // Any value other than the first three, CheckMark included, falls through to the check
            // mark image.
            switch (iconType)
            {
                case IconTypes.Error:
                    bitmap = Resources.IconError;
                    break;
                case IconTypes.Warning:
                    bitmap = Resources.IconWarning;
                    break;
                case IconTypes.Info:
                    bitmap = Resources.IconInfo;
                    break;
                default:
                    bitmap = Resources.IconCheckmark;
                    break;
            }
            // Turns the resource bitmap into an icon through its native icon handle.
            return Icon.FromHandle(bitmap.GetHicon());
        }

        /// <summary>
        /// The "&lt;HyperV|Exchange&gt;_&lt;Option&gt;_Page_Title" resource.
        /// </summary>
        public string FormatPageTitleText()
        {
            // The enum names fill the pattern: the Exchange type with the Install option looks up
            // Exchange_Install_Page_Title. A missing resource yields an empty string rather than
            // null.
            string name = string.Format("{0}_{1}_Page_Title", Data.ClusterType, Data.ClusterConfigOption);
            return Resources.ResourceManager.GetString(name, Resources.Culture) ?? string.Empty;
        }

        public IList<SummarizableEntry> GetNodeListSummaryInfo(string newLine, string optionIndent)
        {
            // Each section starts with a blank line and a bold heading, then adds regular entries.
            // Two nodes give six entries here, with each status line indented twice.
            IList<SummarizableEntry> entries = Heading(Resources.Node_List, newLine);
            foreach (cluster_node node in Data.ClusterNodes)
            {
                entries.Add(new SummarizableEntry(optionIndent + Resources.Node_Name_Is + " " + node.name + newLine));
                entries.Add(new SummarizableEntry(optionIndent + optionIndent + Resources.Node_Status_Is + " " + node.state + newLine));
            }
            return entries;
        }

        public IList<SummarizableEntry> GetAgentSettingsSummaryInfo(string newLine, string optionIndent)
        {
            ClusterConfigWizardData data = Data;
            // The Exchange type swaps in DAG wording for the group, network, domain and var folder
            // labels; the values shown come from the same fields.
            bool exchange = data.ClusterType == ClusterTypes.Exchange;
            IList<SummarizableEntry> entries = Heading(Resources.All_Agent_Settings, newLine);
            AddValue(entries, optionIndent, exchange ? Resources.DAG_Group_Name_Is : Resources.Cluster_Group_Name_Is, data.ClusterGroup, newLine);
            AddValue(entries, optionIndent, Resources.Backup_Agent_Name_Is, data.BackupAgentName, newLine);
            // With no network chosen, the None_Selected text is shown instead of reading the name
            // of a null network.
            AddValue(entries, optionIndent, exchange ? Resources.Backup_DAG_Network_Is : Resources.Backup_Cluster_Network_Is,
                     (data.SelectedClusterNetwork != null) ? data.SelectedClusterNetwork.name : Resources.None_Selected, newLine);
            AddValue(entries, optionIndent, Resources.Backup_Agent_IP_Is, data.BackupAgentIP, newLine);
            AddValue(entries, optionIndent, Resources.Backup_Agent_Network_Mask_Is, data.BackupAgentMask, newLine);
            AddValue(entries, optionIndent, Resources.Auto_Register_Client_Is, data.AutoRegisterClient.ToString(), newLine);
            return entries;
        }

        public IList<SummarizableEntry> GetServerSettingsSummaryInfo(string newLine, string optionIndent)
        {
            ClusterConfigWizardData data = Data;
            bool exchange = data.ClusterType == ClusterTypes.Exchange;
            IList<SummarizableEntry> entries = Heading(Resources.All_Garladex_Server_Settings, newLine);
            // Only one of server name and server IP is listed, whichever the user chose to give.
            if (data.UseServerNameNotIP)
            {
                AddValue(entries, optionIndent, Resources.Garladex_Server_Name_Is, data.GarladexServerName, newLine);
            }
            else
            {
                AddValue(entries, optionIndent, Resources.Garladex_Server_IP_Is, data.GarladexServerIP, newLine);
            }
            AddValue(entries, optionIndent, exchange ? Resources.Garladex_DAG_Domain_Is : Resources.Garladex_Domain_Is, data.GarladexBackupDomain, newLine);
            AddValue(entries, optionIndent, Resources.Garladex_Port_Number_Is, data.GarladexServerPortNumber, newLine);
            AddValue(entries, optionIndent, exchange ? Resources.Garladex_DAG_Agent_Var_Dir_Is : Resources.Garladex_Agent_Var_Dir_Is, data.GarladexClusterVarDir, newLine);
            AddValue(entries, optionIndent, Resources.Garladex_Agent_Local_Port_Number_Is, data.GarladexAgentLocalPortNumber, newLine);
            return entries;
        }

        public IList<SummarizableEntry> GetNodeIPsSummaryInfo(string newLine, string optionIndent)
        {
            IList<SummarizableEntry> entries = Heading(Resources.Node_IP_List, newLine);
            foreach (cluster_node node in Data.ClusterNodes)
            {
                entries.Add(new SummarizableEntry(optionIndent + Resources.Node_Name_Is + " " + node.name + newLine));
                // A node with no chosen address shows the default-address text, so the line is
                // never left blank.
                AddValue(entries, optionIndent + optionIndent, Resources.Node_IP_Is,
                         string.IsNullOrEmpty(node.selected_ip) ? Resources.Default_IP_Addess : node.selected_ip, newLine);
            }
            return entries;
        }

        /// <summary>
        /// Clears the status, then runs the chosen workflow on a worker thread and shows the
        /// result page when it is done.
        /// </summary>
        public void DoWorkflow()
        {
            // Cleared first so a rerun starts from an empty status.
            StatusData.ClearStatus();
            ClusterConfigWizardData data = Data;
            WorkflowBase workflow = (data.ClusterType == ClusterTypes.Exchange) ? (WorkflowBase)new ExchangeWorkflow(data) : new HyperVWorkflow(data);
            // Read now, so the worker uses the option chosen at this moment.
            ClusterConfigOptions option = data.ClusterConfigOption;

            // The workflow runs off the UI thread so the form stays responsive. The page change is
            // marshalled back with BeginInvoke because controls may only be touched from the
            // thread that created them.
            Thread worker = new Thread(delegate()
            {
                // An option without a case runs no step but still moves to the last page.
                switch (option)
                {
                    case ClusterConfigOptions.Install:
                        workflow.Install();
                        break;
                    case ClusterConfigOptions.Add:
                        workflow.Add();
                        break;
                    case ClusterConfigOptions.Uninstall:
                        workflow.Uninstall();
                        break;
                }
                // The result page ends the path.
                BeginInvoke((MethodInvoker)delegate { SetActivePage(Pages.Count - 1); });
            });
            // As a background thread it does not keep the process alive if the form closes
            // mid-run.
            worker.IsBackground = true;
            worker.Start();
        }

        /// <summary>
        /// Leaving the welcome page hands a failover cluster to its own program, or reads the
        /// cluster; leaving it or the options page sets the path and aims Next along it.
        /// </summary>
        public override void OnWizardNext(WizardEventArgs wizEventArgs)
        {
            // The base handling runs first; if it cancelled the move, nothing below runs.
            base.OnWizardNext(wizEventArgs);
            if (wizEventArgs.Cancel)
            {
                return;
            }

            if (ActivePage is WizardPageWelcome)
            {
                // A failover cluster is not configured here: Next is cancelled and the other
                // program takes over.
                if (Data.ClusterType == ClusterTypes.Failover)
                {
                    wizEventArgs.Cancel = true;
                    StartFailoverProgram();
                    return;
                }
                // A failed read leaves the user on the welcome page to try again.
                if (!ReadCluster())
                {
                    wizEventArgs.Cancel = true;
                    return;
                }
            }

            // The welcome page passes both checks, so a successful read also rebuilds the path.
            if (ActivePage is WizardPageWelcome || ActivePage is WizardPageHyperVOptions || ActivePage is WizardPageExchangeOptions)
            {
                SetPath();
                // Next is aimed at the page after the active one in the new list. From the welcome
                // page (index 0) that is the options page for the chosen type; from the options
                // page (index 1) it is the prerequisites page.
                wizEventArgs.NewPage = ((WizardPageBase)Pages[GetActiveIndex() + 1]).Name;
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Shared opening of every summary section: a blank-line entry, then the heading in bold.
        /// </summary>
        private static IList<SummarizableEntry> Heading(string heading, string newLine)
        {
            IList<SummarizableEntry> entries = new List<SummarizableEntry>();
            entries.Add(new SummarizableEntry(newLine));
            entries.Add(new SummarizableEntry(heading + newLine, FontStyle.Bold));
            return entries;
        }

        private static void AddValue(IList<SummarizableEntry> entries, string indent, string label, string value, string newLine)
        {
            entries.Add(new SummarizableEntry(indent + label + " " + value + newLine));
        }

        /// <summary>
        /// Reads the cluster and server data; on the first pass a cluster without the agent
        /// resource gets the default group and agent names.
        /// </summary>
        private bool ReadCluster()
        {
            ClusterConfigWizardData data = Data;
            // Short-circuit evaluation: the server data is read only after the cluster data reads
            // successfully.
            if (!data.RetrieveClusterInformation() || !data.RetrieveGarladexServerInformation())
            {
                return false;
            }
            // Defaults go in only on the first successful pass, so going back to the welcome page
            // and on again keeps what the user entered. A cluster that already has the agent
            // resource keeps the values read from it.
            if (data.IsFirstTimeThrough && !data.DoesClusterAgentResourceExist())
            {
                data.AssignDefaultAgentAndClusterValues();
            }
            // Reached only after both reads succeed, so a failed first read lets a later attempt
            // still apply the defaults.
            data.IsFirstTimeThrough = false;
            return true;
        }

        private void StartFailoverProgram()
        {
            ProcessStartInfo startInfo = new ProcessStartInfo(GarladexInstBinDir + FailoverProgramName);
            // Without the shell, the file is started directly as an executable from its bin folder
            // path.
            startInfo.UseShellExecute = false;
            Process.Start(startInfo);
            // Closing the main form ends Application.Run, so this program exits once the other one
            // has started.
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Pages become new pages along the path of the chosen cluster type and option, and the
        /// step bar gets one name a page.
        /// </summary>
        private void SetPath()
        {
            ClusterConfigWizardData data = Data;
            List<Type> path = new List<Type>();
            path.Add(typeof(WizardPageWelcome));
            // Only the options page differs by type; the Exchange type goes through the same node
            // and settings pages as HyperV.
            path.Add((data.ClusterType == ClusterTypes.Exchange) ? typeof(WizardPageExchangeOptions) : typeof(WizardPageHyperVOptions));
            path.Add(typeof(WizardPagePrerequisites));
            // Path lengths: Install gives 10 pages, Add 8, Uninstall 7, and Display 4 (welcome,
            // options, prerequisites, summary).
            switch (data.ClusterConfigOption)
            {
                case ClusterConfigOptions.Install:
                    path.AddRange(new Type[] { typeof(WizardPageHyperVInstallNodes), typeof(WizardPageHyperVInstallNodeIPs), typeof(WizardPageHyperVInstallAgentSettings), typeof(WizardPageHyperVInstallServerSettings) });
                    break;
                case ClusterConfigOptions.Add:
                    path.AddRange(new Type[] { typeof(WizardPageHyperVAddNodes), typeof(WizardPageHyperVAddNodeIPs) });
                    break;
                case ClusterConfigOptions.Uninstall:
                    path.Add(typeof(WizardPageHyperVUninstallNodes));
                    break;
            }
            path.Add(typeof(WizardPageSummary));
            // Display only shows the summary, so its path stops there.
            if (data.ClusterConfigOption != ClusterConfigOptions.Display)
            {
                path.Add(typeof(WizardPageProgress));
                path.Add(typeof(WizardPageResult));
            }

            // Fresh pages for each path: several pages fill their texts once, when they load.
            // Each takes the size of the page it replaces, the size the form fitted at the start.
            ResetPagesList(path);
            // Step names come from the new Pages in path order, one per page, so the step bar
            // matches the path.
            List<string> steps = new List<string>();
            foreach (WizardPageBase page in Pages)
            {
                page.Size = ActivePage.Size;
                steps.Add(stepNames[page.GetType()]);
            }
            WizardStepControl.WizardSteps = steps;
        }

        #endregion
    }
}
