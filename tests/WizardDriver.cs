/*
 * Drives a live ClusterConfigWizard from tests. It points the cluster reader at a chosen XML file
 * through the GARLADEX_CLUSTER variable, shows the wizard, and presses buttons by name. After each
 * action it pumps the message loop, so the page change lands before the test looks. While that
 * pumping runs, a 50 ms WinForms Timer closes every open message box form and keeps its text in
 * Messages, so a test asserts on the text instead of blocking. Static helpers build altered copies
 * of the sample files and reach private fields and methods by reflection. Dispose tears down the
 * timer and the wizard and clears the handler left on the static StatusData.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using zennono;

namespace ClusterConfigWizardTests
{
    /// <summary>
    /// Runs a real ClusterConfigWizard over a cluster description file and presses its buttons.
    /// Message boxes are closed as they open, and their texts are kept in Messages.
    /// </summary>
    sealed class WizardDriver : IDisposable
    {
        /// <summary>
        /// Resolved once: from the test output folder up three levels and into stubs, where the
        /// sample cluster files sit.
        /// </summary>
        public static readonly string Samples = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "stubs"));
        public static readonly string NewCluster = Path.Combine(Samples, "cluster-new.xml");
        public static readonly string PartialCluster = Path.Combine(Samples, "cluster-partial.xml");

        /// <summary>A copy of a sample cluster with a change made to it.</summary>
        public static string Variant(string sample, Action<XElement> change)
        {
            XElement cluster = XElement.Load(sample);
            change(cluster);
            // A fresh Guid in "N" form (32 hex digits, no dashes) names each copy, so variants
            // made by different tests land in different files.
            string path = Path.Combine(Path.GetTempPath(), "garladex-cluster-" + Guid.NewGuid().ToString("N") + ".xml");
            cluster.Save(path);
            return path;
        }

        public static void WithoutAgentResources(XElement cluster)
        {
            // Removes every MSCluster_Resource whose Type is exactly "Generic Service". This
            // compare is case-sensitive, unlike ClusterFile.Is. The tests use the result as their
            // dirty cluster.
            cluster.Elements("MSCluster_Resource").Where(r => (string)r.Attribute("Type") == "Generic Service").Remove();
        }

        public readonly List<string> Messages = new List<string>();
        private readonly Timer closer = new Timer();

        public WizardDriver(string clusterFile)
        {
            // Set before the wizard exists. ClusterFile.Load rereads this variable on every call,
            // so every cluster read made by this wizard sees this file. The setting is
            // process-wide and stays until the next driver overwrites it.
            Environment.SetEnvironmentVariable("GARLADEX_CLUSTER", clusterFile);
            // Clears the report so ReportLines holds only calls made through this driver;
            // File.Delete does not throw when the file is absent.
            File.Delete(Report);
            Wizard = new ClusterConfigWizard();
            // This is the WinForms timer, so Tick runs on the UI thread and still fires while a
            // modal box runs its own message loop.
            closer.Interval = 50;
            closer.Tick += delegate { CloseMessageBoxes(); };
            closer.Start();
            Wizard.Show();
            Pump();
        }

        public ClusterConfigWizard Wizard { get; private set; }

        public ClusterConfigWizardData Data
        {
            get { return (ClusterConfigWizardData)Wizard.WizardsData; }
        }

        public WizardPageBase Page
        {
            get { return Wizard.ActivePage; }
        }

        public string Report
        {
            // The workflow report sits one level above the test output folder, in a var directory.
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "var", "GarladexClusterConfiguration.log"); }
        }

        public string[] ReportLines
        {
            get { return File.ReadAllLines(Report); }
        }

        public void Press(string button)
        {
            // Button names are "Button" plus the key, so Press("Next") finds ButtonNext. The
            // search covers all nested controls, and Single throws on zero or several matches.
            Button target = (Button)Wizard.Controls.Find("Button" + button, true).Single();
            // Refusing a hidden or disabled button makes a wrong page fail here, instead of a
            // click that does nothing.
            Assert(target.Visible && target.Enabled, button + " is not offered on " + Page.Name);
            target.PerformClick();
            // Pumping lets what the click set off, such as a page switch or a message box, run
            // before the caller reads Page.
            Pump();
        }

        /// <summary>Presses Next until the page of type T is active.</summary>
        public T NextTo<T>() where T : WizardPageBase
        {
            // At most 12 presses, so a path that never reaches T ends in the assertion below
            // rather than looping. If T is already active, nothing is pressed.
            for (int step = 0; step < 12 && !(Page is T); step++)
            {
                Press("Next");
            }
            Assert(Page is T, "stopped on " + Page.Name);
            return (T)Page;
        }

        public void Check(string radioButton)
        {
            ((RadioButton)Control(radioButton)).Checked = true;
        }

        public Control Control(string name)
        {
            // Searches the active page only, so the name must be unique on that page.
            return Page.Controls.Find(name, true).Single();
        }

        /// <summary>Commits and waits for the workflow to reach the result page.</summary>
        public WizardPageResult Commit()
        {
            Press("Commit");
            // The workflow is given up to 30 seconds of wall-clock time. Events are pumped
            // meanwhile, so its progress and the switch to the result page can happen.
            DateTime end = DateTime.Now.AddSeconds(30);
            while (!(Page is WizardPageResult) && DateTime.Now < end)
            {
                Pump();
            }
            Assert(Page is WizardPageResult, "the workflow did not end");
            return (WizardPageResult)Page;
        }

        public static void Pump()
        {
            // 20 rounds of DoEvents with 5 ms sleeps, about 100 ms, long enough for the 50 ms
            // closer timer to tick.
            for (int i = 0; i < 20; i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(5);
            }
        }

        public static T Field<T>(object owner, string name)
        {
            // GetType gives the runtime type, so private fields declared on a base type are not
            // found. An unknown name makes GetField return null and this line throw
            // NullReferenceException.
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        /// <summary>Walks a new cluster's Install path to the server settings page.</summary>
        public WizardPageHyperVInstallServerSettings ToServerSettings()
        {
            NextTo<WizardPageHyperVInstallAgentSettings>();
            // The agent IP has to be filled in, or the page stops Next with the invalid fields
            // box.
            Control("ipAddressCtrlAgentIP").Text = "10.20.0.50";
            return NextTo<WizardPageHyperVInstallServerSettings>();
        }

        public static T Call<T>(object owner, string name, params object[] args)
        {
            // Matches by name and argument count only, so two overloads with the same count make
            // Single throw. ValidateServerIP, for example, is called with one bool.
            MethodInfo method = owner.GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic)
                .Single(m => m.Name == name && m.GetParameters().Length == args.Length);
            return (T)method.Invoke(owner, args);
        }

        private void CloseMessageBoxes()
        {
            // Copied to a list first, because Close changes Application.OpenForms while it is
            // being walked.
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                // Any form whose type name contains MessageBox is closed, but never the wizard
                // itself.
                if (form != Wizard && form.GetType().Name.Contains("MessageBox"))
                {
                    // The text is taken from the box's private msgbox_text field before Close.
                    Messages.Add(Field<string>(form, "msgbox_text"));
                    form.Close();
                }
            }
        }

        private static void Assert(bool condition, string message)
        {
            if (!condition)
            {
                throw new InvalidOperationException(message);
            }
        }

        public void Dispose()
        {
            closer.Dispose();
            // Cancel and the Failover hand-over already dispose the wizard, as tests check through
            // IsDisposed, so a second Dispose is skipped.
            if (!Wizard.IsDisposed)
            {
                Wizard.Dispose();
            }
            // The status data is static: drop the handler of this wizard's progress page.
            typeof(StatusData).GetField("statusChanged", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(ClusterConfigWizard.StatusData, null);
        }
    }
}
