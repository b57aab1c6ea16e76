using System.ComponentModel;

namespace zennono {
    /// <summary>
    /// WizardEventArgs provides an argument capable of control over transition
    /// from Active to non-Active state, for controlling mapping progress, and
    /// handling failure transitions when mapping is in progress; also provides
    /// the button which generated the event.
    /// </summary>
    public class WizardEventArgs : CancelEventArgs {
        
        #region Private Members

        /// <summary>
        /// Defaults to None until the wizard sets the button that raised the event.
        /// </summary>
        private WizardButtons generatingButton = WizardButtons.None;

        /// <summary>
        /// Starts as empty rather than null, so readers can compare or concatenate without a null
        /// check.
        /// </summary>
        private string newPage    = string.Empty;

        /// <summary>
        /// Empty means no page to jump to on failure. Any non-empty value names the page to move to
        /// directly.
        /// </summary>
        private string failedPage = string.Empty;

        #endregion

        #region Public Properties

        /// <summary>
        /// The WizardButton which generated the event.
        /// </summary>
        public WizardButtons GeneratingButton {
            // The setters only store the value. They do not validate it or raise any notification.
            get { return generatingButton;  }
            set {
                generatingButton = value;
            }
        }

        /// <summary>
        /// Informational only --
        /// The page which has been set active (OnQueryNext, OnQueryBack),
        /// or is being leaving as active (PageSetActive, PageSetNonActive)
        /// </summary>
        public string NewPage {
            get { return newPage; }
            set {
                newPage = value;
            }
        }

        /// <summary>
        /// If this operation fails and a page switch must occur, this 
        /// property states the name of the page to move directly to.
        /// This gives the user interface the opportunity to display 
        /// one page, and transition to another after a message box,
        /// or set of dialog boxes.
        /// </summary>
        public string FailedPage {
            get { return failedPage; }
            set {
                failedPage = value;
            }
        }

        #endregion

        #region Constructors
        
        /// <summary>
        /// Constructor
        /// </summary>
        public WizardEventArgs() {
        }

        #endregion
    }

}
