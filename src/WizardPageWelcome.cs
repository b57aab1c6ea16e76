/*
 * Welcome page of the cluster configuration wizard, offering failover, Hyper-V plug-in and
 * Exchange plug-in options as radio buttons. On Load it enables each option by probing for files
 * in the install bin directory and checking for the support DLL. It then picks a default on the
 * first pass, fills the {0} placeholders in the button texts, sets tooltips and checks the button
 * matching the ClusterType in the shared wizard data. Each button's CheckedChanged handler writes
 * ClusterType back into that data, and GetSummaryInfo reads it to build a bold summary heading.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace zennono
{
    public partial class WizardPageWelcome : WizardPageBase
    {
        #region Private member variables
        /// <summary>
        /// Plug-in executables are looked up by simple concatenation with GarladexInstBinDir, so
        /// that directory string must already end with a path separator.
        /// </summary>
        private readonly string hyperVPluginName = "avhypervvss.exe";
        /// <summary>
        /// The Exchange plug-in executable is looked up the same way as the Hyper-V one. Finding it
        /// enables the Exchange option only if the support DLL check also passes.
        /// </summary>
        private readonly string exchangePluginName = "avexvss.exe";
        #endregion

        #region Public Methods
        /// <summary>
        /// Passes the resource title and an empty description to the base page; the designer layout
        /// is built after that.
        /// </summary>
        public WizardPageWelcome()
            : base( Properties.Resources.Wizard_WelcomePage_Title, string.Empty )
        {
            InitializeComponent();
        }

        public override System.Collections.Generic.IList<SummarizableEntry> GetSummaryInfo()
        {
            // Wizard.WizardsData must be a ClusterConfigWizardData, or this cast throws
            // InvalidCastException.
            var data = (ClusterConfigWizardData) Wizard.WizardsData;
            System.Collections.Generic.IList<SummarizableEntry> summaryDetails = new System.Collections.Generic.List<SummarizableEntry>();
            // Only HyperV and Exchange add a heading, each ending in NewLine. Failover or any
            // other value returns an empty list.
            switch ( data.ClusterType )
            {
                case ClusterConfigWizard.ClusterTypes.HyperV:
                    summaryDetails.Add( new SummarizableEntry( Properties.Resources.HyperV_Summary_Heading + NewLine,
                                                               System.Drawing.FontStyle.Bold ) );
                    break;
                case ClusterConfigWizard.ClusterTypes.Exchange:
                    summaryDetails.Add( new SummarizableEntry( Properties.Resources.Exchange_Summary_Heading + NewLine,
                                                               System.Drawing.FontStyle.Bold ) );
                    break;
            }

            return summaryDetails;
        }

        /// <summary>
        /// Empty because the page keeps no state of its own: the radio handlers write ClusterType
        /// straight into the wizard data.
        /// </summary>
        public override void SetDataToUIElements()
        {
        }

        public override void SetUIElementsToData()
        {
        }
        #endregion

        #region Protected Methods
        protected override void EnableAccordingToCurrentSelections()
        {
        }

        public override void PageSetActive( WizardEventArgs e )
        {
            base.PageSetActive( e );
            // Overrides whatever buttons the base set, so that only Next and Cancel are offered on
            // this page.
            this.Wizard.WizardButtons = WizardButtons.Next | WizardButtons.Cancel;
        }
        #endregion

        #region Implementation Methods
        private void DetermineAvailableOptions()
        {
            bool canConfigureFailover = false;
            // The executable path is built by plain concatenation. Failover is enabled only when
            // this file exists.
            var filename = ((ClusterConfigWizard) Wizard).GarladexInstBinDir + "GarladexClusterConfiguration.exe";
            if ( File.Exists( filename ) )
            {
                canConfigureFailover = true;
            }
            radioButtonFailover.Enabled = canConfigureFailover;

            var normalizedInstallPath = ((ClusterConfigWizard) Wizard).GarladexInstBinDir;
            bool foundHyperV = File.Exists( normalizedInstallPath + hyperVPluginName );
            bool foundExchange = File.Exists( normalizedInstallPath + exchangePluginName );
            bool doSupportDllExist = ((ClusterConfigWizard) Wizard).DoesSupportDllExist();
            // Example: if avhypervvss.exe is present but DoesSupportDllExist returns false, the
            // option is disabled. The option is enabled only when both checks are true.
            radioButtonHyperV.Enabled = foundHyperV ? doSupportDllExist : false;
            radioButtonDAG.Enabled = foundExchange ? doSupportDllExist : false;

            // The preferred default is Hyper-V, then Exchange, then Failover, on the first pass
            // only: a later welcome page keeps the type chosen before. Checking a button fires
            // its CheckedChanged handler, which writes ClusterType into the wizard data.
            if ( !((ClusterConfigWizardData) Wizard.WizardsData).IsFirstTimeThrough )
                return;
            if ( radioButtonHyperV.Enabled )
                radioButtonHyperV.Checked = true;
            else if ( radioButtonDAG.Enabled )
                radioButtonDAG.Checked = true;
            else
                radioButtonFailover.Checked = true;
        }
        #endregion

        #region UI Event Handlers
        private void WizardPageWelcome_Load( object sender, EventArgs e )
        {
            // This must run before the switch below. The switch then checks the ClusterType held
            // in the wizard data (the default, on the first pass), even if that option was just
            // disabled.
            DetermineAvailableOptions();

            // The designer text holds a {0} placeholder. After the first format there is none
            // left, so formatting again leaves the text unchanged.
            radioButtonHyperV.Text = string.Format( radioButtonHyperV.Text, Properties.Resources.Windows_CSV );
            radioButtonDAG.Text = string.Format( radioButtonDAG.Text, Properties.Resources.Exchange_DAG );

            var wizardData = (ClusterConfigWizardData) Wizard.WizardsData;
            toolTipOptions.SetToolTip(radioButtonFailover, "Select this option to configure traditional failover clusters");
            // Each plug-in tooltip names the cluster type of its own option.
            toolTipOptions.SetToolTip(radioButtonHyperV, "Select this option to configure " + Properties.Resources.Windows_CSV + " clusters");
            // The "s" is appended to the resource text to form a plural.
            toolTipOptions.SetToolTip(radioButtonDAG, "Select this option to configure " + Properties.Resources.Exchange_DAG + "s");

            // Any ClusterType other than these three leaves the buttons exactly as
            // DetermineAvailableOptions left them. Checking a button here fires its handler, which
            // writes the same value back.
            switch (wizardData.ClusterType)
            {
                case ClusterConfigWizard.ClusterTypes.Failover:
                    radioButtonFailover.Checked = true;
                    break;
                case ClusterConfigWizard.ClusterTypes.HyperV:
                    radioButtonHyperV.Checked = true;
                    break;
                case ClusterConfigWizard.ClusterTypes.Exchange:
                    radioButtonDAG.Checked = true;
                    break;
            }
        }

        /// <summary>
        /// The handler fires for both checking and unchecking. Acting only when Checked is true
        /// means that, of the three mutually exclusive buttons, only the newly selected one writes
        /// ClusterType.
        /// </summary>
        private void radioButtonFailover_CheckedChanged( object sender, EventArgs e )
        {
            if ( radioButtonFailover.Checked )
            {
                var wizardData = (ClusterConfigWizardData) Wizard.WizardsData;
                wizardData.ClusterType = ClusterConfigWizard.ClusterTypes.Failover;
            }
        }
        private void radioButtonHyperV_CheckedChanged( object sender, EventArgs e )
        {
            if ( radioButtonHyperV.Checked )
            {
                var wizardData = (ClusterConfigWizardData) Wizard.WizardsData;
                wizardData.ClusterType = ClusterConfigWizard.ClusterTypes.HyperV;
            }
        }
        private void radioButtonDAG_CheckedChanged( object sender, EventArgs e )
        {
            if ( radioButtonDAG.Checked )
            {
                var wizardData = (ClusterConfigWizardData) Wizard.WizardsData;
                wizardData.ClusterType = ClusterConfigWizard.ClusterTypes.Exchange;
            }
        }
        #endregion
    }
}
