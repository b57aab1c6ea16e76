using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace zennono
{
    /// <summary>
    /// Base of every wizard page: a title and a description label, the link to the hosting
    /// wizard, and the hooks WizardBase calls as the user moves between pages. Activating a page
    /// fills it from the wizard data; deactivating it writes it back.
    /// </summary>
    public class WizardPageBase : UserControl, ISummarizable
    {
        #region Private data members

        private WizardBase wizard = null;
        private readonly string optionIndent = "    ";

        #endregion

        #region Protected data members

        protected Label LabelPageTitle;
        protected Label LabelPageDescription;

        #endregion

        #region Constructors

        public WizardPageBase()
        {
            InitializeComponent();
        }

        public WizardPageBase(string titleText, string descText)
            : this()
        {
            TitleText = titleText;
            DescriptionText = descText;
        }

        #endregion

        #region Public properties

        public string TitleText
        {
            get { return LabelPageTitle.Text; }
            set { LabelPageTitle.Text = value; }
        }

        public string DescriptionText
        {
            get { return LabelPageDescription.Text; }
            set { LabelPageDescription.Text = value; }
        }

        /// <summary>
        /// Set by WizardBase.AddPage.
        /// </summary>
        [Browsable(false)]
        public WizardBase Wizard
        {
            get { return wizard; }
            set { wizard = value; }
        }

        public string OptionIndent
        {
            get { return optionIndent; }
        }

        public string NewLine
        {
            get { return Environment.NewLine; }
        }

        #endregion

        #region Public methods

        public virtual IList<SummarizableEntry> GetSummaryInfo()
        {
            return null;
        }

        public virtual void SetDataToUIElements()
        {
        }

        public virtual void SetUIElementsToData()
        {
        }

        /// <summary>
        /// Gives the default buttons and fills the page from the wizard data. Pages that need
        /// other buttons replace them after this call.
        /// </summary>
        public virtual void PageSetActive(WizardEventArgs e)
        {
            Wizard.WizardButtons = WizardButtons.Back | WizardButtons.Next | WizardButtons.Cancel;
            SetDataToUIElements();
            EnableAccordingToCurrentSelections();
        }

        /// <summary>
        /// Writes the page back to the wizard data.
        /// </summary>
        public virtual void PageDeactivate()
        {
            SetUIElementsToData();
        }

        public virtual bool ValidatePage()
        {
            return true;
        }

        public virtual void OnQueryNext(WizardBase sender, WizardEventArgs e)
        {
        }

        public virtual void OnQueryBack(WizardBase sender, WizardEventArgs e)
        {
        }

        public virtual void OnQuerySetActive(WizardBase sender, WizardEventArgs e)
        {
        }

        public virtual void OnQueryCommit(WizardBase sender, WizardEventArgs e)
        {
        }

        public virtual void OnQueryCancel(WizardBase sender, CancelEventArgs e)
        {
        }

        /// <summary>
        /// Detaches the page from its wizard when the wizard drops it.
        /// </summary>
        public virtual void UnloadPage()
        {
            wizard = null;
        }

        #endregion

        #region Protected methods

        protected virtual void EnableAccordingToCurrentSelections()
        {
        }

        #endregion

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.LabelPageTitle = new System.Windows.Forms.Label();
            this.LabelPageDescription = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // LabelPageTitle
            // 
            this.LabelPageTitle.Location = new System.Drawing.Point(14, 14);
            this.LabelPageTitle.Name = "LabelPageTitle";
            this.LabelPageTitle.Size = new System.Drawing.Size(469, 40);
            this.LabelPageTitle.TabIndex = 0;
            // 
            // LabelPageDescription
            // 
            this.LabelPageDescription.Location = new System.Drawing.Point(14, 56);
            this.LabelPageDescription.Name = "LabelPageDescription";
            this.LabelPageDescription.Size = new System.Drawing.Size(469, 20);
            this.LabelPageDescription.TabIndex = 1;
            // 
            // WizardPageBase
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.LabelPageTitle);
            this.Controls.Add(this.LabelPageDescription);
            this.Name = "WizardPageBase";
            this.Size = new System.Drawing.Size(497, 349);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
