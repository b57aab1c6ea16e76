/*
 * Wizard page base that, each time the page becomes active, rebuilds its title from the owning
 * ClusterConfigWizard and enables the Back, Next and Cancel buttons.
 */
using System;
using System.Windows.Forms;

namespace zennono
{
    public partial class HyperVPageBase : WizardPageBase
    {
        public HyperVPageBase()
        {
            InitializeComponent();
        }

        public HyperVPageBase(string titleText, string descText)
            : base(titleText, descText)
        {
            InitializeComponent();
        }

        #region Overridden methods

        public override void PageSetActive(WizardEventArgs e)
        {
            base.PageSetActive(e);
            // The cast requires the page's wizard to be a ClusterConfigWizard; any other wizard
            // type throws InvalidCastException.
            TitleText = ((ClusterConfigWizard)Wizard).FormatPageTitleText();
            Wizard.WizardButtons = WizardButtons.Back | WizardButtons.Next | WizardButtons.Cancel;
        }
        #endregion

        #region Private methods
        private void HyperVPageBase_Load(object sender, EventArgs e)
        {
        }
        #endregion
    }
}
