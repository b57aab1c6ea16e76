/*
 * Runs each job the program offers through a WizardDriver over a sample cluster file, pressing the
 * buttons a user would. Each test checks the pages reached, the enabled options, the static
 * StatusData list, the message box texts and the lines written to the report. The report lines
 * record the calls the workflow makes with their arguments, so these assertions pin the argument
 * order and formatting that a change must keep. The last test works an IPAddressControl on its
 * own, with no wizard.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using zennono;

namespace ClusterConfigWizardTests
{
    /// <summary>
    /// One test a job, through the wizard as the program runs it.
    /// </summary>
    public class WizardJobTests
    {
        [Fact]
        public void OpensOnTheWelcomePageWithTheOptionsTheBinFolderAllows()
        {
            // The new cluster file has no agent resources yet.
            using (WizardDriver driver = new WizardDriver(WizardDriver.NewCluster))
            {
                Assert.IsType<WizardPageWelcome>(driver.Page);
                Assert.True(driver.Control("radioButtonFailover").Enabled);
                Assert.True(driver.Control("radioButtonDAG").Enabled);
                // HyperV is preselected, and step 0 of the step bar is the welcome step.
                Assert.True(((RadioButton)driver.Control("radioButtonHyperV")).Checked);
                Assert.Equal(ClusterConfigWizard.ClusterTypes.HyperV, driver.Data.ClusterType);
                Assert.Equal(0, driver.Wizard.WizardStepControl.WizardStep);
            }
        }

        [Fact]
        public void FailoverHandsOverToTheFailoverProgramAndCloses()
        {
            using (WizardDriver driver = new WizardDriver(WizardDriver.NewCluster))
            {
                // The handed-over program logs to failover.log in the wizard's var folder. It is
                // deleted first, so only a fresh start satisfies the check.
                string log = Path.Combine(driver.Wizard.GarladexInstVarDir, "failover.log");
                File.Delete(log);
                driver.Check("radioButtonFailover");
                driver.Press("Next");

                // Next with Failover checked disposes the wizard at once; the driver's Dispose
                // then skips it.
                Assert.True(driver.Wizard.IsDisposed);
                // The other program starts on its own, so the log is polled up to 100 times at 50
                // ms each, about 5 seconds.
                for (int wait = 0; wait < 100 && !File.Exists(log); wait++)
                {
                    Thread.Sleep(50);
                }
                Assert.Contains("GarladexClusterConfiguration.exe was started", File.ReadAllText(log));
            }
        }

        [Fact]
        public void HyperVNextReadsTheClusterIntoTheOptionsPage()
        {
            using (WizardDriver driver = new WizardDriver(WizardDriver.NewCluster))
            {
                driver.Press("Next");

                Assert.IsType<WizardPageHyperVOptions>(driver.Page);
                // The Install option's text names the cluster read from the file, in quotes.
                Assert.Contains("'HVCLUSTER'", driver.Control("radioButtonInstall").Text);
                Assert.True(((RadioButton)driver.Control("radioButtonInstall")).Checked);
                // With no node installed, Add and Uninstall are disabled, while Install and
                // Display stay offered.
                Assert.False(driver.Control("radioButtonAdd").Enabled);
                Assert.False(driver.Control("radioButtonUninstall").Enabled);
                Assert.True(driver.Control("radioButtonDisplay").Enabled);
            }
        }

        [Fact]
        public void PrerequisitesPageMarksEachCheck()
        {
            // The partial cluster without its Generic Service resources. The loop runs the same
            // page checks over the new cluster and this dirty one.
            string dirty = WizardDriver.Variant(WizardDriver.PartialCluster, WizardDriver.WithoutAgentResources);
            foreach (string cluster in new[] { WizardDriver.NewCluster, dirty })
            {
                using (WizardDriver driver = new WizardDriver(cluster))
                {
                    WizardPagePrerequisites page = driver.NextTo<WizardPagePrerequisites>();
                    // Each check's verdict is the error text that a private ErrorProvider attaches
                    // to the matching label, so it is read through reflection.
                    string windowsClient = WizardDriver.Field<ErrorProvider>(page, "errorProviderWindowsBackupClient").GetError(driver.Control("labelPrereq1"));
                    string plugIn = WizardDriver.Field<ErrorProvider>(page, "errorProviderPlugIn").GetError(driver.Control("labelPrereq2"));
                    string clusterGroup = WizardDriver.Field<ErrorProvider>(page, "errorProviderClusterGroup").GetError(driver.Control("labelPrereq3"));

                    // The remote registry is out of reach here, so no node reports the client.
                    Assert.Equal("Windows Client not installed", windowsClient);
                    Assert.Equal("Plug-in not installed", plugIn);
                    if (cluster == dirty)
                    {
                        Assert.Equal("Dirty Cluster is not supported by this backup client", clusterGroup);
                        // The count of 2 matches the two nodes, NODE1 and NODE2, that the
                        // uninstall test finds installed on the partial cluster.
                        Assert.Contains("yet 2 node(s) have the RENRILIO", driver.Control("labelPrereq3").Text);
                    }
                    else
                    {
                        Assert.Equal("Required component found", clusterGroup);
                    }
                }
            }
        }

        [Fact]
        public void InstallRunsToTheResultPageWithWhatThePagesWereGiven()
        {
            using (WizardDriver driver = new WizardDriver(WizardDriver.NewCluster))
            {
                // The first address choice lands on NODE1, which the report's --clusternode entry
                // confirms.
                driver.NextTo<WizardPageHyperVInstallNodeIPs>();
                ((ComboBox)driver.Control("comboBoxIPs")).SelectedItem = "10.30.0.11";
                // NODE2 takes an address and then the default entry again: it keeps its default.
                ((ListView)driver.Control("listViewNodes")).Items[1].Selected = true;
                ((ComboBox)driver.Control("comboBoxIPs")).SelectedItem = "10.30.0.12";
                ((ComboBox)driver.Control("comboBoxIPs")).SelectedIndex = 0;
                // The agent IP and agent name set here reappear in the recorded call below.
                driver.NextTo<WizardPageHyperVInstallAgentSettings>();
                ((IPAddressControl)driver.Control("ipAddressCtrlAgentIP")).Text = "10.20.0.50";
                driver.Control("textBoxAgentName").Text = "HVAGENT";
                driver.NextTo<WizardPageHyperVInstallServerSettings>();
                driver.Control("textBoxServerName").Text = "garladex-server";
                driver.NextTo<WizardPageSummary>();
                driver.Commit();

                Assert.Equal(ClusterConfigWizard.CompletionStatus.Success, driver.Data.CompletionStatus);
                // One status line, the same single results item and no message box mark a clean
                // run.
                Assert.Equal(new[] { "Successfully installed the RENRILIO Garladex clients" }, ClusterConfigWizard.StatusData.StatusList);
                Assert.Equal(new[] { "Successfully installed the RENRILIO Garladex clients" }, ((ListBox)driver.Control("listBoxResults")).Items.Cast<string>());
                Assert.Empty(driver.Messages);
                // Single fails unless the install recorded exactly one call.
                string call = driver.ReportLines.Single();
                // The call begins with the node count, the node list, the cluster name and a
                // script path built from the default var folder.
                Assert.StartsWith("install_hyperv_agents(3, [NODE1, NODE2, NODE3], HVCLUSTER, /tmp/garladex/ClusterStorage/Volume2\\var\\avhypervvss.cmd, ", call);
                // Cluster group, agent name, resource name, agent IP, resource description,
                // network and mask follow in that order. HVAGENTresource is the typed agent name
                // with "resource" appended.
                Assert.Contains(", Cluster-Hyper-V, Avagent resource for HVCLUSTER, HVAGENT, HVAGENTresource, 10.20.0.50, HVAGENT address resource, Cluster Network 1, 255.255.255.0, ", call);
                Assert.Contains("--service --mcsaddr=garladex-server --netbind=. --dpndomain=/clients --vardir=/tmp/garladex/ClusterStorage/Volume2\\var", call);
                // NODE1 carries the address chosen for it. The next line checks that NODE2, set
                // back to the default entry, carries none.
                Assert.Contains("--pin_include=avhypervvss.pin,windows.pin --hostname=HVAGENT --agentlocalport=28003, --federated\\n--clusternode=NODE1(10.30.0.11), true)", call);
                Assert.DoesNotContain("NODE2(", call);
            }
        }

        [Fact]
        public void AddRunsToTheResultPageOnThePartlyInstalledCluster()
        {
            using (WizardDriver driver = new WizardDriver(WizardDriver.PartialCluster))
            {
                // With some nodes installed, the options page preselects Add.
                driver.Press("Next");
                Assert.Equal(ClusterConfigWizard.ClusterConfigOptions.Add, driver.Data.ClusterConfigOption);
                driver.NextTo<WizardPageHyperVAddNodeIPs>();
                ((ComboBox)driver.Control("comboBoxIPs")).SelectedItem = "10.20.0.13";
                ((ComboBox)driver.Control("comboBoxIPs")).SelectedIndex = 0;
                driver.NextTo<WizardPageSummary>();
                // Picking an address and then the default entry leaves the overwrite flag false,
                // as the summary text shows.
                Assert.Contains("Overwrite Node IP Address isFalse", ((WizardPageSummary)driver.Page).GetSummaryInfoText());
                driver.Commit();

                Assert.Equal(ClusterConfigWizard.CompletionStatus.Success, driver.Data.CompletionStatus);
                // Add records only the node not yet installed, NODE3.
                Assert.Equal(new[] { "add_hyperv_agents(1, [NODE3], avhypervvss.pin,windows.pin)" }, driver.ReportLines);
            }
        }

        [Fact]
        public void UninstallRunsToTheResultPageOnThePartlyInstalledCluster()
        {
            using (WizardDriver driver = new WizardDriver(WizardDriver.PartialCluster))
            {
                driver.Press("Next");
                driver.Check("radioButtonUninstall");
                driver.NextTo<WizardPageHyperVUninstallNodes>();
                driver.NextTo<WizardPageSummary>();
                driver.Commit();

                Assert.Equal(new[] { "Successfully uninstalled the specified RENRILIO Garladex clients" }, ClusterConfigWizard.StatusData.StatusList);
                // Uninstall names the two installed nodes.
                Assert.Equal(new[] { "uninstall_hyperv_agents(2, [NODE1, NODE2], avhypervvss.pin,windows.pin)" }, driver.ReportLines);
            }
        }

        [Fact]
        public void DisplayEndsOnTheSummaryOfTheExistingConfiguration()
        {
            using (WizardDriver driver = new WizardDriver(WizardDriver.PartialCluster))
            {
                driver.Press("Next");
                driver.Check("radioButtonDisplay");
                WizardPageSummary summary = driver.NextTo<WizardPageSummary>();
                // Display's step list ends at Summary, with no Progress or Result step.
                Assert.Equal("Summary", driver.Wizard.WizardStepControl.WizardSteps.Last());

                // Display only shows the configuration, so neither Commit nor Next is visible on
                // its summary.
                Assert.False(driver.Wizard.Controls.Find("ButtonCommit", true).Single().Visible);
                Assert.False(driver.Wizard.Controls.Find("ButtonNext", true).Single().Visible);
                string text = summary.GetSummaryInfoText();
                // Every expected value comes from the agent resource already in the partial
                // cluster; none was typed on a page.
                foreach (string expected in new[] { "Node Name is NODE3", "Cluster Group Name for Virtual Machines is Cluster-Hyper-V", "Backup Agent Name is HVAGENT",
                                                    "Backup Cluster Network is Cluster Network 2", "Backup Agent IP Address is 10.30.0.50", "Garladex Server is garladex-server",
                                                    "Garladex Server Domain is /clients/hyperv", "Garladex Agent Local Port Number is 28005" })
                {
                    Assert.Contains(expected, text);
                }
            }
        }

        [Fact]
        public void ExchangeTakesItsOwnOptionsPageAndWorkflow()
        {
            using (WizardDriver driver = new WizardDriver(WizardDriver.NewCluster))
            {
                driver.Check("radioButtonDAG");
                driver.Press("Next");
                // The DAG choice takes a different options page.
                Assert.IsType<WizardPageExchangeOptions>(driver.Page);
                driver.Press("Back");
                // The DAG choice survives a Back and Next round trip.
                Assert.True(((RadioButton)driver.Control("radioButtonDAG")).Checked);
                driver.Press("Next");
                Assert.IsType<WizardPageExchangeOptions>(driver.Page);
                driver.NextTo<WizardPageHyperVInstallAgentSettings>();
                ((IPAddressControl)driver.Control("ipAddressCtrlAgentIP")).Text = "10.20.0.60";
                driver.NextTo<WizardPageHyperVInstallServerSettings>();
                driver.Control("textBoxServerName").Text = "garladex-server";
                // This var folder starts with a double backslash, as the DAG path requires.
                driver.Control("textBoxVarDir").Text = @"\\tmp\garladex\exchange-var";
                driver.NextTo<WizardPageSummary>();
                driver.Commit();

                string call = driver.ReportLines.Single();
                // The script and pin names use avexvss rather than the avhypervvss of the HyperV
                // install.
                Assert.Contains(@", \\tmp\garladex\exchange-var\avexvss.cmd, ", call);
                Assert.Contains("--pin_include=avexvss.pin,windows.pin", call);
            }
        }

        [Fact]
        public void BackRestartAndCancelMoveAsTheButtonsSayAndTheStepBarFollows()
        {
            using (WizardDriver driver = new WizardDriver(WizardDriver.PartialCluster))
            {
                driver.Press("Next");
                driver.Press("Back");
                // Back from the options page returns to welcome.
                Assert.IsType<WizardPageWelcome>(driver.Page);
                driver.Press("Next");
                driver.Check("radioButtonUninstall");
                driver.NextTo<WizardPageHyperVUninstallNodes>();
                // These are the uninstall path's steps; Nodes, at index 3, is active.
                Assert.Equal(new[] { "Welcome", "Options", "Prerequisites", "Nodes", "Summary", "Progress", "Result" }, driver.Wizard.WizardStepControl.WizardSteps);
                Assert.Equal(3, driver.Wizard.WizardStepControl.WizardStep);
                WizardStepControl steps = driver.Wizard.WizardStepControl;
                // The step bar keeps a height of 26 pixels.
                Assert.Equal(26, steps.Height);
                int width = steps.Width;
                float fitted = steps.Controls[0].Font.Size;
                steps.Width = width / 2;
                // Halving the width must shrink the step labels' font.
                Assert.True(steps.Controls[0].Font.Size < fitted);
                // A 10-pixel width must not throw; the width is then restored for the rest of the
                // test.
                steps.Width = 10;
                steps.Width = width;

                driver.Press("Back");
                Assert.IsType<WizardPagePrerequisites>(driver.Page);
                // Back from Nodes reaches Prerequisites, and the step bar follows to step 2.
                Assert.Equal(2, driver.Wizard.WizardStepControl.WizardStep);

                driver.NextTo<WizardPageSummary>();
                driver.Commit();
                // After a commit the Restart button reads Rerun, and pressing it returns to
                // welcome at step 0.
                Assert.Equal("Rerun", driver.Wizard.Controls.Find("ButtonRestart", true).Single().Text);
                driver.Press("Restart");
                Assert.IsType<WizardPageWelcome>(driver.Page);
                Assert.Equal(0, driver.Wizard.WizardStepControl.WizardStep);

                driver.Press("Next");
                driver.Check("radioButtonDisplay");
                driver.NextTo<WizardPageSummary>();
                driver.Press("Back");
                driver.Press("Next");
                // Back and then Next from the display summary lands on the summary again.
                Assert.IsType<WizardPageSummary>(driver.Page);

                driver.Press("Cancel");
                // Cancel disposes the wizard.
                Assert.True(driver.Wizard.IsDisposed);
            }
        }

        [Fact]
        public void IPAddressControlTakesShowsAndChecksAnAddress()
        {
            using (IPAddressControl control = new IPAddressControl())
            {
                // The blank octets read as 0 in the bytes, but they count as blank, so the address
                // is invalid.
                control.Text = "192...";
                Assert.Equal("192...", control.Text);
                Assert.True(control.AnyBlank);
                Assert.False(control.IsIPValid());
                Assert.Equal(new byte[] { 192, 0, 0, 0 }, control.GetAddressBytes());

                control.Text = "0.0.0.0";
                // All zeros is a valid address, yet it is flagged by AllZeros.
                Assert.True(control.AllZeros);
                Assert.True(control.IsIPValid());

                // Every octet is filled in, but 256 does not fit in a byte, so the address fails.
                control.Text = "10.256.0.1";
                Assert.False(control.AnyBlank);
                Assert.False(control.IsIPValid());

                control.Text = "10.20.0.50";
                Assert.True(control.IsIPValid());
                Assert.False(control.AllZeros);
                Assert.Equal(new byte[] { 10, 20, 0, 50 }, control.GetAddressBytes());
            }
        }
    }
}
