#region Using directives
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
#endregion

namespace zennono {
    /// <summary>
    /// A summary page -> displays the data set by the wizard in a summarized form before
    ///	allowing the user to accept or edit the input data or cancel out.
    /// </summary>
    public class WizardPageSummaryBase : WizardPageBase {
        #region Constructors

        /// <summary>
        /// The default constructor, uses the default page title (overridden at runtime based
        /// on the option selected - Install/Add/etc...)
        /// </summary>
        public WizardPageSummaryBase() {
            // The layout is built in InitializeComponent. The title and description come later
            // from the derived page or the wizard.
            InitializeComponent();
        }

        /// <summary>
        /// Constructor taking the title text to be used (normally passed by the inheriting class
        /// rather than by the wizard + the description text).
        /// </summary>
        /// <param name="titleText">The page title text</param>
        /// <param name="descText">The page description text</param>
        public WizardPageSummaryBase(string titleText, string descText) : base (titleText, descText) {
            // The base constructor stores the title and description before this page's own layout
            // is built.
            InitializeComponent();
        }
        #endregion

        #region Properties

        /// <summary>
        /// A wrapper for the summary control which is instantiated on this page (this is 
        ///	the only component used on the layout).
        /// </summary>
        public SummaryControl SummaryControl {
            get {
                // This exposes the single summary control, so derived pages can set its label and
                // tooltip.
                return this.summaryControl;
            }
        }
        #endregion

        #region Fields

        private SummaryControl summaryControl;
        private System.ComponentModel.IContainer components = null;

        #endregion

        /// <summary>
        /// Return summary info as text
        /// </summary>
        /// <returns>summary info as text</returns>
        public string GetSummaryInfoText() {
            // This reflects the last PopulateSummary call, not the current wizard data.
            return this.SummaryControl.SummaryInfoText;
        }

        /// <summary>
        /// Page load event: registers this page as the wizard's summary page.
        /// </summary>
        private void WizardPageSummaryBase_Load(object sender, EventArgs e) {
            if (!DesignMode) {
                // Registered at load rather than in the constructor because Wizard is not
                // available in the designer. If several summary pages load, the last one
                // registered wins.
                Wizard.SummaryPage = this;
            }
        }

        /// <summary>
        /// Called when the user switches to this page (either by clicking commit or via
        ///	the various buttons on the wizard).  Refreshes the summary.
        /// </summary>
        /// <param name="e">Wizard event args</param>
        public override void PageSetActive(WizardEventArgs e) {
            // The summary is rebuilt on every activation so edits on earlier pages show up. The
            // order matters: the wizard picks the pages to summarize, the old rows are cleared so
            // nothing is duplicated, then the pages are added and summarized.
            base.PageSetActive(e);
            // show up-to-date summary
            PopulateSummary();
        }

        /// <summary>
        /// Populate the summary.
        /// </summary>
        public void PopulateSummary() {
            // collect the pages to be summarized
            Wizard.SetPagesToSummarize();

            // remove existing data from summary box
            summaryControl.ClearSummary();
            
            // add new collection of arrays to summary table
            summaryControl.AddSummarizableItems(Wizard.PagesToSummarize);

            // populate summary data table
            summaryControl.Summarize();
        }

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// No component container is created here, so components stays null and Dispose skips it.
        /// </summary>
        private void InitializeComponent() {
            this.summaryControl = new SummaryControl();
            this.SuspendLayout();
            // 
            // LabelPageDescription
            // 
            this.LabelPageDescription.Location = new System.Drawing.Point(14, 56);
            this.LabelPageDescription.Size = new System.Drawing.Size(469, 22);
            // 
            // LabelPageTitle
            // 
            this.LabelPageTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelPageTitle.Size = new System.Drawing.Size(469, 53);
            // 
            // summaryControl
            // 
            this.summaryControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.summaryControl.Location = new System.Drawing.Point(0, 77);
            this.summaryControl.Name = "summaryControl";
            this.summaryControl.Size = new System.Drawing.Size(497, 269);
            this.summaryControl.SummaryLabelText = "Options Summary:";
            this.summaryControl.TabIndex = 0;
            // 
            // WizardPageSummaryBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.summaryControl);
            this.Name = "WizardPageSummaryBase";
            this.Size = new System.Drawing.Size(497, 349);
            this.Load += new System.EventHandler(this.WizardPageSummaryBase_Load);
            this.Controls.SetChildIndex(this.LabelPageTitle, 0);
            this.Controls.SetChildIndex(this.LabelPageDescription, 0);
            this.Controls.SetChildIndex(this.summaryControl, 0);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
