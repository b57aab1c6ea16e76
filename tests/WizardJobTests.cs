using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using zennono;

namespace ClusterConfigWizardTests
{
    public class WizardJobTests
    {
        [Fact]
        public void OpensOnTheWelcomePageWithTheOptionsTheBinFolderAllows()
        {
            using (WizardDriver driver = new WizardDriver(WizardDriver.NewCluster))
            {
                Assert.IsType<WizardPageWelcome>(driver.Page);
                Assert.True(driver.Control("radioButtonFailover").Enabled);
                Assert.True(driver.Control("radioButtonHyperV").Enabled);
                Assert.True(((RadioButton)driver.Control("radioButtonHyperV")).Checked);
                Assert.Equal(ClusterConfigWizard.ClusterTypes.HyperV, driver.Data.ClusterType);
            }
        }

        [Fact]
        public void InstallRunsToTheResultPageWithWhatThePagesWereGiven()
        {
            using (WizardDriver driver = new WizardDriver(WizardDriver.NewCluster))
            {
                WizardPageHyperVInstallNodeIPs nodeIPs = driver.NextTo<WizardPageHyperVInstallNodeIPs>();
                ((ComboBox)driver.Control("comboBoxIPs")).SelectedItem = "10.30.0.11";
                driver.NextTo<WizardPageHyperVInstallAgentSettings>();
                ((IPAddressControl)driver.Control("ipAddressCtrlAgentIP")).Text = "10.20.0.50";
                driver.Control("textBoxAgentName").Text = "HVAGENT";
                driver.NextTo<WizardPageHyperVInstallServerSettings>();
                driver.Control("textBoxServerName").Text = "garladex-server";
                driver.NextTo<WizardPageSummary>();
                WizardPageResult result = driver.Commit();

                Assert.Equal(ClusterConfigWizard.CompletionStatus.Success, driver.Data.CompletionStatus);
                Assert.Equal(new[] { "Successfully installed the RENRILIO Garladex clients" }, ClusterConfigWizard.StatusData.StatusList);
                Assert.Empty(driver.Messages);
                string call = driver.ReportLines.Single();
                Assert.StartsWith("install_hyperv_agents(3, [NODE1, NODE2, NODE3], HVCLUSTER, /tmp/garladex/ClusterStorage/Volume2\\var\\avhypervvss.cmd, ", call);
                Assert.Contains(", Cluster-Hyper-V, Avagent resource for HVCLUSTER, HVAGENT, HVAGENTresource, 10.20.0.50, HVAGENT address resource, Cluster Network 1, 255.255.255.0, ", call);
                Assert.Contains("--service --mcsaddr=garladex-server --netbind=. --dpndomain=/clients --vardir=/tmp/garladex/ClusterStorage/Volume2\\var", call);
                Assert.Contains("--pin_include=avhypervvss.pin,windows.pin --hostname=HVAGENT --agentlocalport=28003, --federated\\n--clusternode=NODE1(10.30.0.11), true)", call);
            }
        }
    }
}
