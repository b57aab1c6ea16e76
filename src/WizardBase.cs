using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace zennono
{
  /// <summary>
  /// A wizard form that holds an ordered list of WizardPageBase pages and shows one at a time in
  /// PagePanel. Each button click builds a WizardEventArgs, lets the pages and event handlers
  /// cancel it, and then changes page only when Cancel is still false.
  /// </summary>
  public class WizardBase : System.Windows.Forms.Form
  {
    [Category("Wizard")]
    public event WizardEventHandler WizardBack;
    [Category("Wizard")]
    public event WizardEventHandler WizardNext;
    [Category("Wizard")]
    public event WizardEventHandler WizardFinish;
    [Category("Wizard")]
    public event WizardEventHandler WizardCommit;
    [Category("Wizard")]
    public event WizardEventHandler WizardRestart;
    [Category("Wizard")]
    public event CancelEventHandler WizardCancel;

    /// <summary>
    /// The gap in pixels between neighbouring buttons and the space right of the rightmost button.
    /// Both are used by PositionButtons.
    /// </summary>
    private readonly int ButtonGap = 2;
    private readonly int ButtonToRightEdgeGap = 21;

    private WizardDataBase wizardData = null;

    private ArrayList pages = new ArrayList();
    private ArrayList pagesToValidate = null;
    private ArrayList pagesToSummarize = null;

    private WizardPageBase activePage = null;

    private Stack prevPageIndexes = new Stack();

    private WizardButtons wizardButtons = WizardButtons.None;

    private string restartButtonText = string.Empty;
    private string commitButtonText = string.Empty;
    private string cancelButtonText = string.Empty;
    private string summaryInfoText = string.Empty;

    private WizardPageSummaryBase summaryPage = null;

    public System.Windows.Forms.Panel PagePanel;
    public System.Windows.Forms.Panel ButtonPanel;
    protected System.Windows.Forms.Button ButtonCancel;
    protected System.Windows.Forms.Button ButtonFinish;
    protected System.Windows.Forms.Button ButtonBack;
    protected System.Windows.Forms.Button ButtonNext;
    protected System.Windows.Forms.Button ButtonCommit;
    private WizardStepControl wizardStepControl;
    private System.Windows.Forms.Panel ImagePanel;
    protected System.Windows.Forms.Button ButtonRestart;
    private System.ComponentModel.IContainer components = null;
    private ToolTip toolTipButtons;
    private ToolTip toolTipSteps;

    public WizardBase()
    {
      InitializeComponent();
    }

    public WizardBase(WizardDataBase wizardData, WizardButtons buttons)
    {
      InitializeComponent();
      this.wizardData = wizardData;
      this.wizardButtons = buttons;
      // Captures the designer texts before Load writes the property values back onto the buttons.
      commitButtonText = ButtonCommit.Text;
      cancelButtonText = ButtonCancel.Text;

      toolTipButtons.SetToolTip(ButtonBack, "Use this button to navigate back to the previous page in the wizard");
      toolTipButtons.SetToolTip(ButtonNext, "Use this button to navigate forward to the next page in the wizard");
      toolTipButtons.SetToolTip(ButtonRestart, "Use this button to navigate back to the first page of the wizard");
      toolTipButtons.SetToolTip(ButtonFinish, "Use this button to navigate directly to the Summary page");
      toolTipButtons.SetToolTip(ButtonCommit, "Use this button to initiate the described operation");
      toolTipButtons.SetToolTip(ButtonCancel, "Use this button to close the wizard");

      toolTipSteps.SetToolTip(wizardStepControl, zennono.Properties.Resources.ToolTip_Step_Control);
      wizardStepControl.ToolTip = zennono.Properties.Resources.ToolTip_Step_Control;
    }

    public virtual WizardDataBase WizardsData
    {
      get {
          return wizardData;
      }
    }

    public WizardButtons WizardButtons 
    {
      get { return wizardButtons; }

      // Changing the flags lays the buttons out again right away.
      set
      {
        wizardButtons = value;
        PositionButtons();
        return;
      }
    }

    public string RestartButtonText
    {
      get { return restartButtonText; }

      set
      {
        restartButtonText = value;
        ButtonRestart.Text = restartButtonText;
        return;
      }
    }


    public string CommitButtonText
    {
      get { return commitButtonText; }

      set
      {
        commitButtonText = value;
        ButtonCommit.Text = commitButtonText;
        return;
      }
    }

    public string CancelButtonText
    {
      get { return cancelButtonText; }

      set
      {
        cancelButtonText = value;
        ButtonCancel.Text = cancelButtonText;
        return;
      }
    }

    /// <summary>
    ///  The pages property allows the page controls to be modified
    ///  within the parent container
    /// </summary>
    public IList Pages
    {
      get { return pages; }
    }

    public ArrayList PagesToValidate
    {
      get { return pagesToValidate; }

      set { pagesToValidate = value; }
    }

    public ArrayList PagesToSummarize
    {
      get { return pagesToSummarize; }

      set { pagesToSummarize = value; }
    }

    /// <summary>
    ///  The active page property allows the active page of the wizard
    ///  to be accessed.
    /// </summary>
    public WizardPageBase ActivePage
    {
      get { return activePage; }
    }

    /// <summary>
    ///  The previous page index property is a stack of the previous pages
    ///  this wizard has visited
    /// </summary>
    public Stack PrevPageIndexes
    {
      get { return prevPageIndexes; }

      set { prevPageIndexes = value; }
    }

    public string SummaryInfoText
    {
      get { return summaryInfoText; }

      set { summaryInfoText = value; }
    }

    public WizardPageSummaryBase SummaryPage
    {
      get { return summaryPage; }
      set { this.summaryPage = value; }
    }

    public WizardStepControl WizardStepControl
    {
      get { return wizardStepControl; }
    }

    /// <summary>
    ///  QuerySetActive is a virtual method to allow the user to customize behavior.
    ///  the base wizard calls the QuerySetActive of the selected page
    /// </summary>
    public virtual void OnQuerySetActive(WizardEventArgs wizEventArgs)
    {
      activePage.OnQuerySetActive(this, wizEventArgs);
      return;
    }

    /// <summary>
    ///  WizardBack is a virtual method to allow the user to customize behavior.
    ///  performs any standard operations required before showing the previous page
    /// </summary>
    public virtual void OnWizardBack(WizardEventArgs wizEventArgs)
    {
      activePage.OnQueryBack(this, wizEventArgs);

      //  reset the pages visible attribute
      activePage.PageDeactivate();

      if (WizardBack != null)
      {
        if (!wizEventArgs.Cancel)
        {
          WizardBack(this, wizEventArgs);
        }
      }
    }

    /// <summary>
    ///  WizardNext is a virtual method to allow the user to customize behavior.
    ///  The Wizard Next method validates the page, and performs any local page
    ///  operations appropriate before advancing to the next page in the wizard.
    ///  If validation fails, the wizard proceeds to the failed page and stops validation.
    /// </summary>
    public virtual void OnWizardNext(WizardEventArgs wizEventArgs)
    {
      //  allow this page to continue if Next is OK
      activePage.OnQueryNext(this, wizEventArgs);

      //  must continue and user's OnQueryNext didn't cancel
      if (!wizEventArgs.Cancel)
      {
        // The page is deactivated only after it validates. A failed page stays active and Cancel
        // blocks the page change in PostChangePage.
        if (!activePage.ValidatePage())
        {
          wizEventArgs.Cancel = true;
        }
        else
        {
          activePage.PageDeactivate();
        }
      }

      if (WizardNext != null)
      {
        if (!wizEventArgs.Cancel)
        {
          WizardNext(this, wizEventArgs);
        }
      }
    }


    public virtual void OnWizardFinish(WizardEventArgs wizEventArgs)
    {
      if (WizardFinish != null)
      {
        if (!wizEventArgs.Cancel)
        {
          WizardFinish(this, wizEventArgs);
        }
      }
    }


    /// <summary>
    ///  WizardCommit is a virtual method to allow the user to customize behavior.
    ///  Validates each page, and stops at the first failure.
    ///  performs any standard operations required before finalizing the wizard
    /// </summary>
    public virtual void OnWizardCommit(WizardEventArgs wizEventArgs)
    {
      //
      //  send off the event to all required custom pages
      //
      foreach (WizardPageBase page in pages)
      {
        // Every page gets OnQueryCommit with the same args, so any one of them setting Cancel
        // stops the commit. Pages after the one that cancelled are still called.
        page.OnQueryCommit(this, wizEventArgs);
      }

      //
      //  Let's user stop this action if processing fails
      //
      if (!wizEventArgs.Cancel)
      {
        if (!ValidatePages(wizEventArgs))
        {
          wizEventArgs.Cancel = true;
        }
        else
        {
          activePage.PageDeactivate();
        }
      }

      if (WizardCommit != null)
      {
        if (!wizEventArgs.Cancel)
        {
          WizardCommit(this, wizEventArgs);
        }
      }
    }

    /// <summary>
    ///  WizardRestart is a virtual method to allow the user to customize behavior.
    ///  performs any standard operations required before returning to the first page
    /// </summary>
    public virtual void OnWizardRestart(WizardEventArgs wizEventArgs)
    {
      //  allow this page to continue if Back is OK
      activePage.OnQueryBack(this, wizEventArgs);

      //  reset page's visible attribute
      activePage.PageDeactivate();

      if (WizardRestart != null)
      {
        if (!wizEventArgs.Cancel)
        {
          WizardRestart(this, wizEventArgs);
        }
      }
    }

    /// <summary>
    ///  Cancel is a virtual method to allow the user to customize behavior.
    ///  performs any standard operations required before closing the wizard
    /// </summary>
    public virtual CancelEventArgs OnCancel(CancelEventArgs e)
    {
      foreach (WizardPageBase basePage in pages)
      {
        basePage.OnQueryCancel(this, e);
      }

      // WizardCancel is raised only when no page's OnQueryCancel has cancelled.
      if (WizardCancel != null)
      {
        if (!e.Cancel)
        {
          WizardCancel(this, e);
        }
      }
      return e;
    }

    /// <summary>
    /// SetPagesToValidate selects all pages for validation.
    /// </summary>
    protected virtual void SetPagesToValidate()
    {
      PagesToValidate = new System.Collections.ArrayList(Pages);
      return;
    }

    public virtual void SetPagesToSummarize()
    {
      PagesToSummarize = new System.Collections.ArrayList(Pages);
      return;
    }

    /// <summary>
    /// ResetPagesList allows the parent wizard to be recalled with
    /// a new list of pages without having to create a new instance
    /// </summary>
    public virtual void ResetPagesList(List<Type> newWizardPages)
    {

      // Each page unloads before the list is cleared, while it still belongs to this wizard.
      foreach (WizardPageBase page in Pages)
      {
        page.UnloadPage();
      }

      Pages.Clear();

      // Each type needs a public parameterless constructor and must derive from WizardPageBase, or
      // creation or the cast throws.
      foreach (Type wizardPage in newWizardPages)
      {
        WizardPageBase newPage = (WizardPageBase)Activator.CreateInstance(wizardPage);
        AddPage(newPage);
      }

    }

    /// <summary>
    ///  The SetActivePage method allows the user to set the active page
    /// </summary>
    public void SetActivePage(int pageIndex)
    {
      // Throws for an index outside the page list. The change goes through with fresh args, so it
      // is not treated as a Next, Finish or Back move.
      if (pageIndex < 0 || pageIndex >= pages.Count)
      {
        throw new ArgumentOutOfRangeException("pageIndex");
      }

      WizardPageBase page = Pages[pageIndex] as WizardPageBase;
      SetActivePage(page, null);
      return;
    }

    /// <summary>
    ///  The GetActiveIndex method allows the user to determine the active page
    /// </summary>
    public int GetActiveIndex()
    {
      return GetPageIndex(ActivePage);
    }

    /// <summary>
    /// AddPage adds the given page to the end of the page list.  The pages are displayed to the user in the order they are added.
    /// </summary>
    public void AddPage(WizardPageBase page)
    {
      // Pages added straight through Pages.Add skip this and have no Wizard set.
      page.Wizard = this;
      pages.Add(page);
      return;
    }

    /// <summary>
    /// EnableButtons allows the user to enable or disable a button by oring each button(s) together.
    /// </summary>
    public void EnableButtons(WizardButtons buttons, bool enable)
    {
      if ((buttons & WizardButtons.Restart) == WizardButtons.Restart)
      {
        EnableRestartButton(enable);
      }

      if ((buttons & WizardButtons.Back) == WizardButtons.Back)
      {
        EnableBackButton(enable);
      }

      if ((buttons & WizardButtons.Next) == WizardButtons.Next)
      {
        EnableNextButton(enable);
      }

      // Finish, Commit and Cancel are changed only while visible. A hidden button keeps its
      // Enabled state.
      if (ButtonFinish.Visible)
      {
        if ((buttons & WizardButtons.Finish) == WizardButtons.Finish)
        {
          EnableFinishButton(enable);
        }
      }

      if (ButtonCommit.Visible)
      {
        if ((buttons & WizardButtons.Commit) == WizardButtons.Commit)
        {
          EnableCommitButton(enable);
        }
      }

      if (ButtonCancel.Visible)
      {
        if ((buttons & WizardButtons.Cancel) == WizardButtons.Cancel)
        {
          EnableCancelButton(enable);
        }
      }
    }

    /// <summary>
    /// SetDefaultAcceptButton allows the user to make a button available for processing
    ///  the value of the Enter/Return key.
    /// </summary>
    public void SetDefaultAcceptButton(WizardButtons button)
    {
      // Only a single flag matches. A combined value changes nothing.
      switch (button)
      {
        case WizardButtons.Back:
          this.AcceptButton = this.ButtonBack;
          break;

        case WizardButtons.Cancel:
          this.AcceptButton = this.ButtonCancel;
          break;

        case WizardButtons.Commit:
          this.AcceptButton = this.ButtonCommit;
          break;

        case WizardButtons.Finish:
          this.AcceptButton = this.ButtonFinish;
          break;

        case WizardButtons.Next:
          this.AcceptButton = this.ButtonNext;
          break;

        case WizardButtons.Restart:
          this.AcceptButton = this.ButtonRestart;
          break;
      }
      return;
    }

    /// <summary>
    /// SetDefaultCancelButton allows the user to make a button available for processing
    ///  the value of the Esc key.
    /// </summary>
    public void SetDefaultCancelButton(WizardButtons button)
    {
      switch (button)
      {
        case WizardButtons.Back:
          this.CancelButton = this.ButtonBack;
          break;

        case WizardButtons.Cancel:
          this.CancelButton = this.ButtonCancel;
          break;

        // Commit and Finish leave CancelButton unchanged. A value combining several flags matches
        // no case and changes nothing.
        case WizardButtons.Commit:
          break;

        case WizardButtons.Finish:
          break;

        case WizardButtons.Next:
          this.CancelButton = this.ButtonNext;
          break;

        case WizardButtons.Restart:
          this.CancelButton = this.ButtonRestart;
          break;
      }
      return;
    }

    /// <summary>
    ///  The EnableRestartButton method allows the user to enable and disable the restart button
    /// </summary>
    public virtual void EnableRestartButton(bool enableRestartButton)
    {
      ButtonRestart.Enabled = enableRestartButton;
      return;
    }

    /// <summary>
    ///  The EnableBackButton method allows the user to enable and disable the back button
    /// </summary>
    public virtual void EnableBackButton(bool enableBackButton)
    {
      // Back is always disabled on the first page, whatever the caller asks for.
      if (this.GetActiveIndex() == 0)
      {
        enableBackButton = false;
      }

      ButtonBack.Enabled = enableBackButton;
      return;
    }

    /// <summary>
    ///  The EnableNextButton method allows the user to enable and disable the next button
    /// </summary>
    public virtual void EnableNextButton(bool enableNextButton)
    {
      // Next is always disabled on the last page, whatever the caller asks for.
      if (this.GetActiveIndex() == this.pages.Count - 1)
      {
        enableNextButton = false;
      }

      ButtonNext.Enabled = enableNextButton;
      return;
    }

    /// <summary>
    ///  The EnableFinishButton method allows the user to enable and disable the finish button
    /// </summary>
    public virtual void EnableFinishButton(bool enableFinishButton)
    {
      ButtonFinish.Enabled = enableFinishButton;
      return;
    }

    /// <summary>
    ///  The EnableCommitButton method allows the user to enable and disable the commit button
    /// </summary>
    public virtual void EnableCommitButton(bool enableCommitButton)
    {
      if (ButtonCommit.Visible)
      {
        ButtonCommit.Enabled = enableCommitButton;
      }
      return;
    }

    /// <summary>
    ///  The EnableCancelButton method allows the user to enable and disable
    ///  the cancel button
    /// </summary>
    public virtual void EnableCancelButton(bool enableCancelButton)
    {
      ButtonCancel.Enabled = enableCancelButton;
      // The ToolTip components belong to components, so Dispose releases them here.
      return;
    }

    /// <summary>
    ///  The ValidatePages method allows the user to validate all pages
    ///  this method is usually called when the commit button is pressed.
    /// </summary>
    public virtual bool ValidatePages(WizardEventArgs wizEventArgs)
    {
      bool returnStatus = true;

      // The base SetPagesToValidate replaces any list assigned through PagesToValidate with a copy
      // of all pages. Override it to validate a subset. A null or empty list counts as valid.
      SetPagesToValidate();

      if (PagesToValidate != null)
      {
        foreach (WizardPageBase page in PagesToValidate)
        {
          if (!page.ValidatePage())
          {
            wizEventArgs.FailedPage = page.Name;
            returnStatus = false;
            // Stops at the first failing page, so FailedPage always names a single page.
            break;
          }
        }
      }

      return returnStatus;
    }

    /// <summary>
    /// SetButtonToolTip allows the user to specify what appears in each button's tooltip .
    /// </summary>
    public void SetButtonToolTip(WizardButtons wizButton, string toolTipText)
    {
      Button button = null;
      switch (wizButton)
      {
        case WizardButtons.Restart:
          button = ButtonRestart;
          break;

        case WizardButtons.Back:
          button = ButtonBack;
          break;

        case WizardButtons.Next:
          button = ButtonNext;
          break;

        case WizardButtons.Finish:
          button = ButtonFinish;
          break;

        case WizardButtons.Commit:
          button = ButtonCommit;
          break;

        case WizardButtons.Cancel:
          button = ButtonCancel;
          break;
      }

      if (button != null)
      {
        toolTipButtons.SetToolTip(
          button,
          toolTipText
        );
      }

      return;
    }


    protected WizardEventArgs PreChangePage(int pageIndex)
    {
      // An out-of-range target falls back to the active page. For example, with 5 pages and the
      // active index at 4, Next asks for 5 and gets page 4 again.
      if (pageIndex < 0 || pageIndex >= pages.Count)
      {
        pageIndex = this.GetActiveIndex();
      }

      WizardPageBase page = (WizardPageBase)pages[pageIndex];

      WizardEventArgs wizEventArgs = new WizardEventArgs();
      wizEventArgs.NewPage = page.Name;
      wizEventArgs.Cancel = false;

      return wizEventArgs;
    }

    protected void PostChangePage(WizardEventArgs wizEventArgs)
    {
      if (!wizEventArgs.Cancel)
      {
        SetActivePage(wizEventArgs.NewPage, wizEventArgs);
      }
      return;
    }

    protected void PressButton(WizardButtons button)
    {
      switch (button)
      {
        case WizardButtons.Restart:
          ButtonRestart.PerformClick();
          break;

        case WizardButtons.Back:
          ButtonBack.PerformClick();
          break;

        case WizardButtons.Next:
          ButtonNext.PerformClick();
          break;

        case WizardButtons.Finish:
          ButtonFinish.PerformClick();
          break;

        case WizardButtons.Commit:
          ButtonCommit.PerformClick();
          break;

        case WizardButtons.Cancel:
          ButtonCancel.PerformClick();
          break;
      }
      return;
    }

    protected virtual void SetButtons()
    {
      // Index 0 is the first page and Count - 1 is the last. A single-page wizard takes the
      // first-page branch.
      int index = GetActiveIndex();

      ButtonCancel.Text = zennono.Properties.Resources.Button_Text_Cancel;
      this.AcceptButton = ButtonNext;
      this.CancelButton = ButtonCancel;

      if (index == 0)
      {
        //  First Page:  
        ButtonRestart.Enabled = false;
        ButtonRestart.Visible = false;

        ButtonBack.Enabled = false;
        ButtonBack.Visible = false;

        ButtonNext.Enabled = true;
        ButtonNext.Visible = true;
      }
      else if (index == pages.Count - 1)
      {
        //  Last Page
        ButtonNext.Enabled = false;
        ButtonNext.Visible = false;

        ButtonFinish.Enabled = false;
        ButtonFinish.Visible = false;

        ButtonRestart.Enabled = true;
        ButtonRestart.Visible = true;

        // On the last page the Cancel button is relabelled from resources. Every call to
        // SetButtons first sets the Cancel text back at the start.
        ButtonCancel.Text = zennono.Properties.Resources.Button_Text_Close;
      }
      else if ((this.WizardButtons & WizardButtons.Finish) == WizardButtons.Finish)
      {
        //  Intermediate Pages
        ButtonFinish.Visible = true;
      }
      if (index > 0 && pages.Count > 1)
      {
        ButtonBack.Enabled = true;
      }
    }

    protected void ShowStepControl(bool show)
    {
      wizardStepControl.Visible = show;
    }

    protected WizardPageSummaryBase GetSummaryPage()
    {
      WizardPageSummaryBase result = null;

      // Returns the first summary page in page order, or null when there is none.
      foreach (WizardPageBase page in this.pages )
      {
        if (page is WizardPageSummaryBase)
        {
          result = (WizardPageSummaryBase)page;
          break;
        }
      }

      return result;
    }

    protected WizardPageBase FindPage(string pageName)
    {
      // Returns the first page with a matching Name, or null when none matches.
      foreach (WizardPageBase page in pages)
      {
        if (page.Name == pageName)
        {
          return page;
        }
      }
      return null;
    }

    /// <summary>
    /// Matches by GetType(), so the first page in the list with the same class as the given page
    /// wins. Returns -1 when no page of that class is in the list.
    /// </summary>
    private int GetPageIndex(WizardPageBase page)
    {
      for (int i = 0; i < pages.Count; i++)
      {
        if (page.GetType() == pages[i].GetType())
        {
          return i;
        }
      }
      return -1;
    }

    private void PositionButtons()
    {
      SetButtonVisibility();

      // Buttons are laid out right to left from the client edge. With a width of 601 and all flags
      // set: Cancel at 515, Commit 448, Finish 381, Next 314, Back 247, Restart 182. Cancel and
      // Restart take no ButtonGap. Every button uses Cancel's Y.
      int rightBound = this.ClientSize.Width - ButtonToRightEdgeGap;

      if ((this.WizardButtons & WizardButtons.Cancel) == WizardButtons.Cancel)
      {
        rightBound -= this.ButtonCancel.Width;
        this.ButtonCancel.Location = new System.Drawing.Point(rightBound, this.ButtonCancel.Location.Y);
      }

      if ((this.WizardButtons & WizardButtons.Commit) == WizardButtons.Commit)
      {
        rightBound -= ButtonCommit.Width + ButtonGap;
        this.ButtonCommit.Location = new System.Drawing.Point(rightBound, this.ButtonCancel.Location.Y);
      }

      if ((this.WizardButtons & WizardButtons.Finish) == WizardButtons.Finish)
      {
        rightBound -= ButtonFinish.Width + ButtonGap;
        this.ButtonFinish.Location = new System.Drawing.Point(rightBound, this.ButtonCancel.Location.Y);
      }

      if ((this.WizardButtons & WizardButtons.Next) == WizardButtons.Next)
      {
        ButtonNext.Visible = true;
        rightBound -= ButtonNext.Width + ButtonGap;
        this.ButtonNext.Location = new System.Drawing.Point(rightBound, this.ButtonCancel.Location.Y);
      }

      if ((this.WizardButtons & WizardButtons.Back) == WizardButtons.Back)
      {
        ButtonBack.Visible = true;
        rightBound -= ButtonBack.Width + ButtonGap;
        this.ButtonBack.Location = new System.Drawing.Point(rightBound, this.ButtonCancel.Location.Y);
      }

      if ((this.WizardButtons & WizardButtons.Restart) == WizardButtons.Restart)
      {
        rightBound -= this.ButtonRestart.Width;
        this.ButtonRestart.Location = new System.Drawing.Point(rightBound, this.ButtonCancel.Location.Y);
      }
    }


    private void SetButtonVisibility()
    {
      if ((this.WizardButtons & WizardButtons.Cancel) == WizardButtons.Cancel)
      {
        ButtonCancel.Visible = true;
      }
      else
      {
        ButtonCancel.Visible = false;
      }

      if ((this.WizardButtons & WizardButtons.Commit) == WizardButtons.Commit)
      {
        ButtonCommit.Visible = true;
      }
      else
      {
        ButtonCommit.Visible = false;
      }

      if ((this.WizardButtons & WizardButtons.Finish) == WizardButtons.Finish)
      {
        ButtonFinish.Visible = true;
      }
      else
      {
        ButtonFinish.Visible = false;
      }

      if ((this.WizardButtons & WizardButtons.Next) == WizardButtons.Next)
      {
        ButtonNext.Visible = true;
      }
      else
      {
        ButtonNext.Visible = false;
      }

      if ((this.WizardButtons & WizardButtons.Back) == WizardButtons.Back)
      {
        ButtonBack.Visible = true;
      }
      else
      {
        ButtonBack.Visible = false;
      }

      if ((this.WizardButtons & WizardButtons.Restart) == WizardButtons.Restart)
      {
        ButtonRestart.Visible = true;
      }
      else
      {
        ButtonRestart.Visible = false;
      }
    }

    private void ResizeToFit()
    {
      // The width never drops below the button panel's. Every page gets the largest width and
      // height found.
      Size newSize = new Size(ButtonPanel.Width, 0);

      foreach(WizardPageBase page in pages)
      {
        if (page.Width > newSize.Width) 
        {
          newSize.Width = page.Width;
        }

        if (page.Height > newSize.Height)
        {
          newSize.Height = page.Height;
        }
      }

      foreach (WizardPageBase page in pages)
      {
        page.Size = newSize;
      }

      // The form keeps its margin around PagePanel. For example, pages up to 500x400 with a
      // 601-wide button panel give 601x400, and the form grows by 146 wide and 50 tall over the
      // 455x350 panel.
      Size changeSize = this.Size;
      changeSize -= this.PagePanel.Size;
      Size totalSize = newSize + changeSize;

      this.Size = totalSize;
    }

    /// <summary>
    /// Throws when no page has that Name.
    /// </summary>
    private void SetActivePage(string newPageName, WizardEventArgs wizEventArgs)
    {
      WizardPageBase newPage = FindPage(newPageName);
      if (newPage == null)
      {
        throw new Exception(string.Format("Can't find page named {0}", newPageName));
      }

      SetActivePage(newPage, wizEventArgs);
    }

    private void SetActivePage(WizardPageBase newPage, 
                               WizardEventArgs wizEventArgs)
    {

      //
      //  save off the current (old) page
      //
      WizardPageBase oldPage = activePage;

      //
      //  setup the new page
      //
      if (!this.PagePanel.Controls.Contains(newPage))
      {
        if (oldPage != null)
        {
          this.PagePanel.Controls.Remove(oldPage);
        }

        this.PagePanel.Controls.Add(newPage);
      }

      newPage.Visible = true;
 
      //
      //  set the WizardPage active page to the new page
      //  and create a WizardEventArgs if one has not
      //  already been created
      //
      activePage = newPage;

      if (wizEventArgs == null)
      {
        wizEventArgs = new WizardEventArgs();
        wizEventArgs.NewPage = activePage.Name;
      }

      //  let the new page decide whether it may become active
      OnQuerySetActive(wizEventArgs);

      //
      //  if the user cancelled this event, we want to
      //  reset the previous page and remove the control 
      //  we added from unnecissary events (like button
      //  position).
      //
      if (wizEventArgs.Cancel)
      {
        // A cancelled OnQuerySetActive hides the new page and restores the previous page as
        // active, back in the panel if it was taken out above. History, buttons and the step
        // indicator are left unchanged.
        newPage.Visible = false;
        activePage = oldPage;
        if (oldPage != null && !this.PagePanel.Controls.Contains(oldPage))
        {
          this.PagePanel.Controls.Add(oldPage);
        }
      }
      else
      {

        //
        //  Add this page to the page history stack if
        //  this is a forward movement and there was a
        //  previous page, if we're moving back, then
        //  pop off the previous front
        //
        if ((wizEventArgs.GeneratingButton & WizardButtons.Next) == WizardButtons.Next ||
            (wizEventArgs.GeneratingButton & WizardButtons.Finish) == WizardButtons.Finish)
        {
          // Pages are matched by runtime type, not by instance, so two pages of the same class
          // both resolve to the index of the first one. That index is what goes on the history
          // stack and into WizardStep.
          int oldPageIndex = GetPageIndex(oldPage);
          oldPageIndex = (oldPageIndex == -1) ? 0: oldPageIndex;
          // Next and Finish push the page being left, and Back pops it again, so the top of the
          // stack is always the target of the next Back. A -1 from GetPageIndex is stored as 0.
          prevPageIndexes.Push(oldPageIndex);

        }
        else if ((wizEventArgs.GeneratingButton & WizardButtons.Back) == WizardButtons.Back)
        {
          prevPageIndexes.Pop();
        }

        // PositionButtons runs right after SetButtons and resets every button's Visible from the
        // WizardButtons flags. Only the Enabled states, accept/cancel buttons and Cancel text set
        // in SetButtons survive.
        SetButtons();
        PositionButtons();

        int newIndex = GetActiveIndex();
        wizardStepControl.WizardStep = newIndex;

        //
        //  call the initialization function as required.
        //
        newPage.PageSetActive(wizEventArgs);
      }


      //
      //  We must set all pages to not visible because 
      //  the base x container's controls may have been
      //  modified by user code since the last visit
      //  to the page.
      //
      foreach (WizardPageBase page in pages)
      {
        if (page != this.activePage) { page.Visible = false; }
      }

      // No page is active when the first page refused to become active.
      if (this.activePage != null)
      {
        this.activePage.Focus();
      }


      return;
    }

    private void WizardBase_Load(object sender, System.EventArgs e)
    {
      // Skipped in the designer. With no pages the flags are cleared through the field, so
      // PositionButtons does not run.
      if (!this.DesignMode)
      {
        if (pages.Count != 0)
        {
          // Sizing runs before the first page is shown, so every page already has its final size
          // when it is added to the panel.
          ResizeToFit();
          // Reapplies the texts held by the properties. The constructor with arguments captures
          // the designer texts of Commit and Cancel first, so those survive unless they are
          // replaced.
          ButtonRestart.Text = RestartButtonText;
          ButtonCommit.Text = CommitButtonText;
          ButtonCancel.Text = CancelButtonText;
          SetActivePage(0);
        }
        else
        {
          // With no pages, no button flags are kept.
          wizardButtons = WizardButtons.None;
        }
      }
    }


    /// <summary>
    /// handle the back button
    /// </summary>
    private void ButtonBack_Click(object sender, System.EventArgs e)
    {
      // Peek, not Pop: the entry is removed in SetActivePage only once the move back is accepted.
      // Peek on an empty Stack throws InvalidOperationException, so Back needs at least one prior
      // Next or Finish.
      WizardEventArgs wizEventArgs = PreChangePage((int)prevPageIndexes.Peek());
      wizEventArgs.GeneratingButton = WizardButtons.Back;
      OnWizardBack(wizEventArgs);
      PostChangePage(wizEventArgs);
    }

    /// <summary>
    /// handle the next button
    /// </summary>
    private void ButtonNext_Click(object sender, System.EventArgs e)
    {
      WizardEventArgs wizEventArgs = PreChangePage(GetActiveIndex() + 1);
      wizEventArgs.GeneratingButton = WizardButtons.Next;
      OnWizardNext(wizEventArgs);
      PostChangePage(wizEventArgs);
    }

    /// <summary>
    /// handle the finish button
    /// </summary>
    private void ButtonFinish_Click(object sender, System.EventArgs e)
    {
      WizardEventArgs wizEventArgs = new WizardEventArgs();
      wizEventArgs.GeneratingButton = WizardButtons.Finish;
      OnWizardFinish(wizEventArgs);

      if (wizEventArgs.Cancel)
      {
        // Jumps to the page named in FailedPage unless it is already showing.
        if (wizEventArgs.FailedPage != string.Empty && wizEventArgs.FailedPage != activePage.Name)
        {
          SetActivePage(wizEventArgs.FailedPage, wizEventArgs);
        }
      }
      else
      {
        // PostChangePage looks up NewPage by name, and nothing here sets it. A WizardFinish
        // handler or an OnWizardFinish override has to name an existing page, or the lookup
        // throws.
        PostChangePage(wizEventArgs);
      }
      return;
    }

    /// <summary>
    /// handle the commit button
    /// </summary>
    private void ButtonCommit_Click(object sender, System.EventArgs e)
    {
      WizardEventArgs wizEventArgs;

      int currentPage = GetActiveIndex();

      // On the last page there is no next page to aim at, so the args carry no NewPage and a
      // successful commit stays on that page, unless a WizardCommit handler names one. Otherwise
      // the commit moves on to the following page when it succeeds.
      if (currentPage == pages.Count - 1)
      {
        wizEventArgs = new WizardEventArgs();
      }
      else
      {
        wizEventArgs = PreChangePage(currentPage + 1);
      }

      wizEventArgs.GeneratingButton = WizardButtons.Commit;
      OnWizardCommit(wizEventArgs);
      if (wizEventArgs.Cancel)
      {
        if (wizEventArgs.FailedPage != string.Empty)
        {
          // ValidatePages stores the name of the first page that failed, and the wizard shows that
          // page so the user can correct it.
          SetActivePage(wizEventArgs.FailedPage, wizEventArgs);
        }
      }
      else if (wizEventArgs.NewPage != string.Empty) PostChangePage(wizEventArgs);
    }

    /// <summary>
    /// handle the restart button
    /// </summary>
    private void ButtonRestart_Click(object sender, System.EventArgs e)
    {
      WizardEventArgs wizEventArgs = PreChangePage(0);
      wizEventArgs.GeneratingButton = WizardButtons.Restart;
      OnWizardRestart(wizEventArgs);
      PostChangePage(wizEventArgs);
      return;
    }
    private void ButtonCancel_Click(object sender, EventArgs e)
    {
      // Setting Cancel here means FormClosing runs OnCancel.
      this.DialogResult = DialogResult.Cancel;
      this.Close();
    }

    private void WizardBase_FormClosing(object sender, FormClosingEventArgs e)
    {
      if (!DesignMode && DialogResult != System.Windows.Forms.DialogResult.OK)
      {
        // FormClosingEventArgs is a CancelEventArgs, so a page or WizardCancel handler setting
        // Cancel keeps the form open. Any close other than with DialogResult.OK goes through this,
        // including the title bar close.
        OnCancel(e);
      }
    }

    /// <summary>
    /// Button positions depend on ClientSize.Width, so they are recomputed on every resize.
    /// </summary>
    private void WizardBase_Resize(object sender, EventArgs e)
    {
      // reposition buttons
      this.PositionButtons();
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizardBase));
      this.ButtonCancel = new System.Windows.Forms.Button();
      this.PagePanel = new System.Windows.Forms.Panel();
      this.ButtonFinish = new System.Windows.Forms.Button();
      this.ButtonBack = new System.Windows.Forms.Button();
      this.ButtonNext = new System.Windows.Forms.Button();
      this.ButtonPanel = new System.Windows.Forms.Panel();
      this.ButtonRestart = new System.Windows.Forms.Button();
      this.wizardStepControl = new WizardStepControl();
      this.ButtonCommit = new System.Windows.Forms.Button();
      this.ImagePanel = new System.Windows.Forms.Panel();
      this.toolTipButtons = new System.Windows.Forms.ToolTip(this.components);
      this.toolTipSteps = new System.Windows.Forms.ToolTip(this.components);
      this.ButtonPanel.SuspendLayout();
      this.SuspendLayout();
      // 
      // ButtonCancel
      // 
      this.ButtonCancel.Anchor = ((AnchorStyles) ((AnchorStyles.Bottom | AnchorStyles.Right)));
      this.ButtonCancel.Location = new System.Drawing.Point(531, 70);
      this.ButtonCancel.Name = "ButtonCancel";
      this.ButtonCancel.Size = new System.Drawing.Size(65, 23);
      this.ButtonCancel.TabIndex = 5;
      this.ButtonCancel.Text = "Cancel";
      this.ButtonCancel.UseVisualStyleBackColor = true;
      this.ButtonCancel.Visible = false;
      this.ButtonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
      // 
      // PagePanel
      // 
      this.PagePanel.Anchor = ((AnchorStyles) ((((AnchorStyles.Top | AnchorStyles.Bottom)
                  | AnchorStyles.Left)
                  | AnchorStyles.Right)));
      this.PagePanel.BackColor = System.Drawing.SystemColors.Window;
      this.PagePanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.PagePanel.Location = new System.Drawing.Point(146, 0);
      this.PagePanel.Name = "PagePanel";
      this.PagePanel.Size = new System.Drawing.Size(455, 350);
      this.PagePanel.TabIndex = 1;
      // 
      // ButtonFinish
      // 
      this.ButtonFinish.Anchor = ((AnchorStyles) ((AnchorStyles.Bottom | AnchorStyles.Right)));
      this.ButtonFinish.Location = new System.Drawing.Point(460, 70);
      this.ButtonFinish.Name = "ButtonFinish";
      this.ButtonFinish.Size = new System.Drawing.Size(65, 23);
      this.ButtonFinish.TabIndex = 2;
      this.ButtonFinish.Text = "Finish";
      this.ButtonFinish.UseVisualStyleBackColor = true;
      this.ButtonFinish.Visible = false;
      this.ButtonFinish.Click += new System.EventHandler(this.ButtonFinish_Click);
      // 
      // ButtonBack
      // 
      this.ButtonBack.Anchor = ((AnchorStyles) ((AnchorStyles.Bottom | AnchorStyles.Right)));
      this.ButtonBack.Location = new System.Drawing.Point(318, 70);
      this.ButtonBack.Name = "ButtonBack";
      this.ButtonBack.Size = new System.Drawing.Size(65, 23);
      this.ButtonBack.TabIndex = 2;
      this.ButtonBack.Text = "Back ";
      this.ButtonBack.UseVisualStyleBackColor = true;
      this.ButtonBack.Visible = false;
      this.ButtonBack.Click += new System.EventHandler(this.ButtonBack_Click);
      // 
      // ButtonNext
      // 
      this.ButtonNext.Anchor = ((AnchorStyles) ((AnchorStyles.Bottom | AnchorStyles.Right)));
      this.ButtonNext.Location = new System.Drawing.Point(389, 70);
      this.ButtonNext.Name = "ButtonNext";
      this.ButtonNext.Size = new System.Drawing.Size(65, 23);
      this.ButtonNext.TabIndex = 3;
      this.ButtonNext.Text = "Next";
      this.ButtonNext.UseVisualStyleBackColor = true;
      this.ButtonNext.Visible = false;
      this.ButtonNext.Click += new System.EventHandler(this.ButtonNext_Click);
      // 
      // ButtonPanel
      // 
      this.ButtonPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.ButtonPanel.Controls.Add(this.ButtonRestart);
      this.ButtonPanel.Controls.Add(this.wizardStepControl);
      this.ButtonPanel.Controls.Add(this.ButtonCommit);
      this.ButtonPanel.Controls.Add(this.ButtonCancel);
      this.ButtonPanel.Controls.Add(this.ButtonFinish);
      this.ButtonPanel.Controls.Add(this.ButtonBack);
      this.ButtonPanel.Controls.Add(this.ButtonNext);
      this.ButtonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.ButtonPanel.Location = new System.Drawing.Point(0, 350);
      this.ButtonPanel.Name = "ButtonPanel";
      this.ButtonPanel.Size = new System.Drawing.Size(601, 105);
      this.ButtonPanel.TabIndex = 0;
      // 
      // ButtonRestart
      // 
      this.ButtonRestart.Anchor = ((AnchorStyles) ((AnchorStyles.Bottom | AnchorStyles.Right)));
      this.ButtonRestart.Location = new System.Drawing.Point(247, 70);
      this.ButtonRestart.Name = "ButtonRestart";
      this.ButtonRestart.Size = new System.Drawing.Size(65, 23);
      this.ButtonRestart.TabIndex = 1;
      this.ButtonRestart.Text = "<restart>";
      this.ButtonRestart.UseVisualStyleBackColor = true;
      this.ButtonRestart.Click += new System.EventHandler(this.ButtonRestart_Click);
      // 
      // wizardStepControl
      // 
      this.wizardStepControl.Anchor = ((AnchorStyles) (((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
      this.wizardStepControl.Location = new System.Drawing.Point(11, 9);
      this.wizardStepControl.Name = "wizardStepControl";
      this.wizardStepControl.Size = new System.Drawing.Size(578, 26);
      this.wizardStepControl.TabIndex = 0;
      this.wizardStepControl.ToolTip = "";
      this.wizardStepControl.WizardStep = 0;
      this.wizardStepControl.WizardSteps = ((System.Collections.Generic.List<string>)(resources.GetObject("wizardStepControl.WizardSteps")));
      // 
      // ButtonCommit
      // 
      this.ButtonCommit.Anchor = ((AnchorStyles) ((AnchorStyles.Bottom | AnchorStyles.Right)));
      this.ButtonCommit.Location = new System.Drawing.Point(460, 70);
      this.ButtonCommit.Name = "ButtonCommit";
      this.ButtonCommit.Size = new System.Drawing.Size(65, 23);
      this.ButtonCommit.TabIndex = 4;
      this.ButtonCommit.Text = "<commit>";
      this.ButtonCommit.UseVisualStyleBackColor = true;
      this.ButtonCommit.Visible = false;
      this.ButtonCommit.Click += new System.EventHandler(this.ButtonCommit_Click);
      // 
      // ImagePanel
      // 
      this.ImagePanel.BackColor = System.Drawing.SystemColors.ActiveCaption;
      this.ImagePanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ImagePanel.BackgroundImage")));
      this.ImagePanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.ImagePanel.Dock = System.Windows.Forms.DockStyle.Left;
      this.ImagePanel.Location = new System.Drawing.Point(0, 0);
      this.ImagePanel.Name = "ImagePanel";
      this.ImagePanel.Size = new System.Drawing.Size(148, 350);
      this.ImagePanel.TabIndex = 0;
      // 
      // toolTipSteps
      // 
      this.toolTipSteps.ShowAlways = true;
      // 
      // WizardBase
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(601, 455);
      this.Controls.Add(this.ImagePanel);
      this.Controls.Add(this.PagePanel);
      this.Controls.Add(this.ButtonPanel);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "WizardBase";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Base Class";
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.WizardBase_FormClosing);
      this.Load += new System.EventHandler(this.WizardBase_Load);
      this.Resize += new System.EventHandler(this.WizardBase_Resize);
      this.ButtonPanel.ResumeLayout(false);
      this.ResumeLayout(false);

    }


  }
}
