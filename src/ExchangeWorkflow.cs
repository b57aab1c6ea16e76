/*
 * Supplies its own pin file, command file and plugin arguments to the base workflow, and reuses
 * the base install, add and uninstall steps unchanged.
 */
using System.Windows.Forms;

using zennono.Properties;

namespace zennono
{
    class ExchangeWorkflow: WorkflowBase
    {
		#region Constructors
		
		public ExchangeWorkflow(ClusterConfigWizardData wizData)
			: base(wizData)
        {
            // The base steps read both names: the pin file goes into the pin lists, and the cmd
            // file goes into Install's command path.
            PinFile = "avexvss.pin";
            CmdFile = "avexvss.cmd";
            PluginParameters = "--federated";
        }
		
		#endregion Constructors
		
		#region ActionHandlers
		
		public override bool Install()
		{
			// Use base class installer
			return base.Install();
		}
		
		public override bool Add()
		{
			// Use base class add
			return base.Add();
		}
		
		public override bool Uninstall()
		{
			// Use base class uninstaller
			return base.Uninstall();
		}
		
		#endregion ActionHandlers
    }
}
