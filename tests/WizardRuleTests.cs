/*
 * Checks the rules that the wizard's jobs rest on. It covers which options each install state of
 * the cluster allows, the defaults and read-back values taken from the cluster, and how a missing
 * cluster file or a failed workflow shows. It also checks that a rerun shows only its own results
 * and that the settings pages check their fields. WizardDriver.Variant puts a sample cluster into
 * each state. Private validators and error providers are reached by name through the driver's
 * reflection helpers, so renaming them breaks these tests.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Xunit;
using zennono;

namespace ClusterConfigWizardTests
{
    /// <summary>
    /// The rules, branches and error paths that the jobs rest on.
    /// </summary>
    public class WizardRuleTests
    {
        /// <summary>
        /// Each row gives a cluster state, the expected enabled flags of Install, Add and
        /// Uninstall, and the option that should be preselected.
        /// </summary>
        [Theory]
        [InlineData("some", false, true, true, "radioButtonAdd")]
        [InlineData("all", false, false, true, "radioButtonUninstall")]
        [InlineData("dirty", true, false, false, "radioButtonInstall")]
        [InlineData("service without startup parameters", false, true, true, "radioButtonAdd")]
        public void OptionsFollowTheInstallState(string state, bool install, bool add, bool uninstall, string chosen)
        {
            string cluster = WizardDriver.PartialCluster;
            if (state == "all")
            {
                // Every node's children become just the agent service, marked Stopped. The row
                // still expects Add disabled, so a stopped service counts as installed.
                cluster = WizardDriver.Variant(cluster, c => c.Elements("MSCluster_Node").ToList().ForEach(node =>
                    node.ReplaceNodes(new XElement("Service", new XAttribute("Name", "Avagent for HVCLUSTER"), new XAttribute("Status", "Stopped")))));
            }
            else if (state == "dirty")
            {
                cluster = WizardDriver.Variant(cluster, WizardDriver.WithoutAgentResources);
            }
            else if (state.StartsWith("service"))
            {
                // Another Generic Service, read before the agent resources, does not hide them.
                cluster = WizardDriver.Variant(cluster, c => c.Element("MSCluster_ResourceGroup").AddBeforeSelf(
                    new XElement("MSCluster_Resource", new XAttribute("Name", "Print Spooler"), new XAttribute("Type", "Generic Service"), new XElement("PrivateProperties"))));
            }
            using (WizardDriver driver = new WizardDriver(cluster))
            {
                driver.Press("Next");
                Assert.Equal(install, driver.Control("radioButtonInstall").Enabled);
                Assert.Equal(add, driver.Control("radioButtonAdd").Enabled);
                Assert.Equal(uninstall, driver.Control("radioButtonUninstall").Enabled);
                Assert.True(((RadioButton)driver.Control(chosen)).Checked);
                string warning = WizardDriver.Field<ErrorProvider>(driver.Page, "errorProviderInstallWhenDirty").GetError(driver.Control("radioButtonInstall"));
                // Only the dirty state sets the warning on Install; the other states leave an
                // empty error string.
                Assert.Equal(state == "dirty" ? "Unable to check state of dirty cluster resource." : string.Empty, warning);
            }
        }

        [Fact]
        public void ANewClusterGetsTheDefaultNamesOnTheFirstPassOnly()
        {
            using (WizardDriver driver = new WizardDriver(WizardDriver.NewCluster))
            {
                driver.Press("Next");
                ClusterConfigWizardData data = driver.Data;
                // On a new cluster the first pass fills in default names, the first cluster
                // network, and that network's address and mask.
                Assert.Equal("Cluster-Hyper-V", data.ClusterGroup);
                Assert.Equal("GarladexPolicy", data.BackupAgentName);
                Assert.Equal("Cluster Network 1", data.SelectedClusterNetwork.name);
                Assert.Equal("10.20.0.0", data.BackupAgentIP);
                Assert.Equal("255.255.255.0", data.BackupAgentMask);
                // NODE1, the node the wizard runs on, owns Volume2.
                Assert.Equal(@"/tmp/garladex/ClusterStorage/Volume2\var\", data.GarladexClusterVarDir);
                // NoNodesInstalled follows from the new file having no agent service on any node.
                Assert.Equal(ClusterConfigWizardData.NodesInstalled.NoNodesInstalled, data.WhatNodesInstalled);

                // These edits must survive a return to welcome and another Next, because the
                // defaults are applied on the first pass only.
                data.BackupAgentName = "EDITED";
                data.UserClusterNetworkList[0].address = "10.20.0.77";
                driver.NextTo<WizardPageHyperVInstallNodes>();
                // Three Backs from the nodes page pass Prerequisites and Options to reach welcome.
                driver.Press("Back");
                driver.Press("Back");
                driver.Press("Back");
                Assert.IsType<WizardPageWelcome>(driver.Page);
                driver.Press("Next");
                Assert.Equal("EDITED", data.BackupAgentName);
                Assert.Equal("10.20.0.77", data.UserClusterNetworkList[0].address);
            }
        }

        /// <summary>
        /// Each row reads the partial cluster's existing agent resource for one cluster type. The
        /// HyperV row names its server while the Exchange row gives an IP, and only the HyperV row
        /// has a var folder.
        /// </summary>
        [Theory]
        [InlineData("HyperV", "Cluster Network 2", "10.30.0.50", "HVAGENT", "garladex-server", "", "/clients/hyperv", "28005", "/tmp/garladex/ClusterStorage/Volume2/var")]
        [InlineData("Exchange", "Cluster Network 1", "10.20.0.60", "DAGAGENT", "", "10.40.0.5", "/clients/exchange", "28003", "")]
        public void AnExistingAgentResourceGivesBackItsValues(string type, string network, string ip, string agent,
                                                              string server, string serverIP, string domain, string localPort, string varDir)
        {
            using (WizardDriver driver = new WizardDriver(WizardDriver.PartialCluster))
            {
                // The type is set on the data before Next, so the cluster is read for that type
                // rather than the default.
                driver.Data.ClusterType = (ClusterConfigWizard.ClusterTypes)Enum.Parse(typeof(ClusterConfigWizard.ClusterTypes), type);
                driver.Press("Next");
                ClusterConfigWizardData data = driver.Data;
                Assert.Equal(network, data.SelectedClusterNetwork.name);
                Assert.Equal(ip, data.BackupAgentIP);
                Assert.Equal(agent, data.BackupAgentName);
                Assert.Equal(server, data.GarladexServerName);
                Assert.Equal(serverIP, data.GarladexServerIP);
                Assert.Equal(domain, data.GarladexBackupDomain);
                // Both rows read the same server port, 28001.
                Assert.Equal("28001", data.GarladexServerPortNumber);
                Assert.Equal(localPort, data.GarladexAgentLocalPortNumber);
                Assert.Equal(varDir, data.GarladexClusterVarDir);
                Assert.Equal(ClusterConfigWizardData.NodesInstalled.SomeNodesInstalled, data.WhatNodesInstalled);
                // The partial file keeps its agent resources, so it is not dirty.
                Assert.False(data.IsClusterEnvDirty);
            }
        }

        [Fact]
        public void AClusterThatCannotBeReadKeepsTheWelcomePage()
        {
            // With no file at this path, ClusterFile.Load throws FileNotFoundException, and that
            // message appears in the box after the wizard's own text.
            using (WizardDriver driver = new WizardDriver(Path.Combine(Path.GetTempPath(), "no-such-cluster.xml")))
            {
                driver.Press("Next");

                // The failed read leaves the wizard on welcome.
                Assert.IsType<WizardPageWelcome>(driver.Page);
                Assert.Contains("Garladex is unable to continue. Please check that the CSV environment is properly configured.", driver.Messages.Single());
                Assert.Contains("no-such-cluster.xml does not exist", driver.Messages.Single());
            }
        }

        [Fact]
        public void AFailedWorkflowShowsTheFailureTitleAndTheAgentLogButton()
        {
            using (WizardDriver driver = new WizardDriver(WizardDriver.PartialCluster))
            {
                driver.Press("Next");
                driver.Check("radioButtonUninstall");
                driver.NextTo<WizardPageSummary>();
                // The support DLL cannot write its report where the var folder is a file.
                string varDir = driver.Wizard.GarladexInstVarDir.TrimEnd(Path.DirectorySeparatorChar);
                Directory.Delete(varDir, true);
                File.WriteAllText(varDir, string.Empty);
                try
                {
                    driver.Commit();
                }
                finally
                {
                    // The placeholder file goes even if Commit throws.
                    File.Delete(varDir);
                }

                Assert.Equal(ClusterConfigWizard.CompletionStatus.Fail, driver.Data.CompletionStatus);
                Assert.Equal(new[] { "Unable to uninstall the specified RENRILIO Garladex clients" }, ClusterConfigWizard.StatusData.StatusList);
                // A failed run changes the result page title and shows the agent log button.
                Assert.StartsWith("The wizard has failed to complete.", driver.Page.TitleText);
                Assert.True(driver.Control("buttonViewAvAgentLog").Visible);
            }
        }

        [Fact]
        public void ARerunShowsOnlyItsOwnResults()
        {
            using (WizardDriver driver = new WizardDriver(WizardDriver.PartialCluster))
            {
                // The first pass commits the preselected Add.
                driver.NextTo<WizardPageSummary>();
                driver.Commit();
                driver.Press("Restart");
                driver.Press("Next");
                driver.Check("radioButtonUninstall");
                driver.NextTo<WizardPageSummary>();
                driver.Commit();

                // The results list and its label show only the second run, the uninstall.
                Assert.Equal(new[] { "Successfully uninstalled the specified RENRILIO Garladex clients" }, ((ListBox)driver.Control("listBoxResults")).Items.Cast<string>());
                Assert.Equal("Results of the 'Uninstall' operation:", driver.Control("labelResults").Text);
                // Two lines, one for each commit, because the report is cleared only when the
                // driver is built.
                Assert.Equal(2, driver.ReportLines.Length);

                driver.Press("Restart");
                driver.Check("radioButtonDAG");
                driver.NextTo<WizardPagePrerequisites>();
                // After Restart, choosing DAG changes the prerequisites wording for the fourth
                // check.
                Assert.Contains("Exchange DAG Node", driver.Control("labelPrereq4").Text);
            }
        }

        [Fact]
        public void AgentSettingsPageChecksItsFields()
        {
            using (WizardDriver driver = new WizardDriver(WizardDriver.NewCluster))
            {
                WizardPageHyperVInstallAgentSettings page = driver.NextTo<WizardPageHyperVInstallAgentSettings>();
                // Sets one field's text and returns the verdict of the page's private validator
                // for it.
                Func<string, string, string, bool> check = (field, text, validator) =>
                {
                    driver.Control(field).Text = text;
                    return WizardDriver.Call<bool>(page, validator);
                };

                Assert.False(check("textBoxClusterGroup", "", "ValidateClusterGroupName"));
                // A group name of 63 characters passes; 64 fails.
                Assert.True(check("textBoxClusterGroup", new string('G', 63), "ValidateClusterGroupName"));
                Assert.False(check("textBoxClusterGroup", new string('G', 64), "ValidateClusterGroupName"));
                Assert.False(check("textBoxAgentName", "", "ValidateAgentName"));
                // A dotted name passes, while a 16-character name fails.
                Assert.True(check("textBoxAgentName", "HVAGENT.corp.example", "ValidateAgentName"));
                Assert.False(check("textBoxAgentName", "ABCDEFGHIJKLMNOP", "ValidateAgentName"));
                Assert.False(check("ipAddressCtrlAgentMask", "255.255.255.", "ValidateNetworkMask"));

                // At the size the page gives it, each of the mask's four fields shows "255" within the control.
                TextBox[] octets = driver.Control("ipAddressCtrlAgentMask").Controls.OfType<TextBox>().ToArray();
                // The width of "255" without padding, in the octet font, is the least width each
                // of the four fields must have. The last field's right edge must also stay inside
                // its parent's client area.
                int octetWidth = TextRenderer.MeasureText("255", octets[0].Font, System.Drawing.Size.Empty, TextFormatFlags.NoPadding).Width;
                Assert.All(octets, octet => Assert.InRange(octet.Width, octetWidth, int.MaxValue));
                Assert.InRange(octets[3].Right, octetWidth, octets[3].Parent.ClientSize.Width);

                // A blank agent IP stops Next with the invalid fields box.
                driver.Control("ipAddressCtrlAgentIP").Text = "10.20..";
                // Next is pressed with the agent IP still missing its last two octets.
                driver.Press("Next");
                Assert.IsType<WizardPageHyperVInstallAgentSettings>(driver.Page);
                // The box closed by the driver carries the invalid fields text, and the page stays
                // put.
                Assert.Contains("Invalid value(s) were provided for the following parameters:", driver.Messages.Single());
            }
        }

        [Fact]
        public void ServerSettingsPageChecksItsFields()
        {
            using (WizardDriver driver = new WizardDriver(WizardDriver.NewCluster))
            {
                WizardPageHyperVInstallServerSettings page = driver.ToServerSettings();
                Func<string, string, string, bool> check = (field, text, validator) =>
                {
                    driver.Control(field).Text = text;
                    return WizardDriver.Call<bool>(page, validator);
                };

                Assert.False(check("textBoxServerName", "", "ValidateServerName"));
                Assert.False(check("textBoxServerName", "averyveryverylonghost.corp", "ValidateServerName"));
                // Ports from 1024 to 49151 pass, both ends included. 1023, 49152 and a non-numeric
                // text fail.
                Assert.False(check("textBoxPort", "1023", "ValidatePortNumber"));
                Assert.True(check("textBoxPort", "1024", "ValidatePortNumber"));
                Assert.True(check("textBoxPort", "49151", "ValidatePortNumber"));
                Assert.False(check("textBoxPort", "49152", "ValidatePortNumber"));
                Assert.False(check("textBoxPort", "port", "ValidatePortNumber"));
                // The volume root alone fails, as does a path outside ClusterStorage. A folder
                // beneath a volume passes.
                Assert.False(check("textBoxVarDir", "/tmp/garladex/ClusterStorage/Volume1", "ValidateVarDir"));
                Assert.False(check("textBoxVarDir", "/tmp/garladex/elsewhere/var", "ValidateVarDir"));
                Assert.True(check("textBoxVarDir", "/tmp/garladex/ClusterStorage/Volume1/var", "ValidateVarDir"));

                // The server IP must answer a ping: only this machine answers here.
                driver.Check("radioButtonIP");
                driver.Control("ipAddressServer").Text = "127.0.0.1";
                // ValidateServerIP takes one bool, and Call matches it by that argument count. The
                // loopback address answers the ping.
                Assert.True(WizardDriver.Call<bool>(page, "ValidateServerIP", true));
                driver.Control("ipAddressServer").Text = "0.0.0.0";
                Assert.False(WizardDriver.Call<bool>(page, "ValidateServerIP", false));
            }
        }

        [Fact]
        public void ExchangeVarFolderMustBeAUncPath()
        {
            using (WizardDriver driver = new WizardDriver(WizardDriver.NewCluster))
            {
                driver.Check("radioButtonDAG");
                WizardPageHyperVInstallServerSettings page = driver.ToServerSettings();

                driver.Control("textBoxVarDir").Text = "/tmp/garladex/exchange-var";
                // For the DAG type a folder path without a leading double backslash fails, and the
                // bare root fails too.
                Assert.False(WizardDriver.Call<bool>(page, "ValidateVarDir"));
                driver.Control("textBoxVarDir").Text = "/";
                Assert.False(WizardDriver.Call<bool>(page, "ValidateVarDir"));
                driver.Control("textBoxVarDir").Text = @"\\tmp\garladex\exchange-var";
                Assert.True(WizardDriver.Call<bool>(page, "ValidateVarDir"));
            }
        }

        [Fact]
        public void AServerGivenByIPReachesTheAgentParameters()
        {
            using (WizardDriver driver = new WizardDriver(WizardDriver.NewCluster))
            {
                driver.ToServerSettings();
                driver.Check("radioButtonIP");
                driver.Control("ipAddressServer").Text = "127.0.0.1";
                driver.NextTo<WizardPageSummary>();
                driver.Commit();

                // When the server is given by IP, the address goes into --mcsaddr where a server
                // name would otherwise go.
                Assert.Contains("--service --mcsaddr=127.0.0.1 --netbind=.", driver.ReportLines.Single());
            }
        }
    }
}
