using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace zennono {
    /// <summary>
    /// @file    SummaryControl.cs
    /// @date    2012.03.20
    /// @brief   Control that is generic to all 'Summary Page'-like controls.  This 
    ///          control features a ToolTip, label, and rich text box on which to
    ///          zone summarizable entry data
    /// </summary>
    public class SummaryControl : System.Windows.Forms.UserControl {
        /// <summary>Label for the summary</summary>
        private Label labelSummary;
        
        /// <summary>Rich Text Box on which to zone summarizable entries</summary>
        private RichTextBox summaryRichTextBox;
        
        /// <summary>Container for child controls</summary>
        private IContainer components = null;

        /// <summary>Tool Tip for the control</summary>
        private System.Windows.Forms.ToolTip toolTipSummary;

        /// <summary>Items to be evaluated and displayed when summarizing</summary>
        private System.Collections.IList summarizableItemList = new List<ISummarizable>();

        #region Constructors

        /// <summary>
        /// Default Constructor
        /// </summary>
        public SummaryControl() {
            InitializeComponent();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Retrieve or Set the text of the label control above the rich text box
        /// </summary>
        public string SummaryLabelText {
            set { this.labelSummary.Text = value; }
            get { return this.labelSummary.Text;  }
        }

        /// <summary>
        /// Retrieves the text of the summary (rich text box) control
        /// </summary>
        public string SummaryInfoText { get { return this.summaryRichTextBox.Text; } }

        /// <summary>
        /// Retrieve or Set the Tool Tip text
        /// </summary>
        public string ToolTip {
            set {
                this.toolTipSummary.SetToolTip(this, value);
                this.toolTipSummary.SetToolTip(this.summaryRichTextBox, value);
            }
            get { return this.toolTipSummary.GetToolTip(this); }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Clears all summary entries currently held by this control
        /// </summary>
        public void ClearSummary() {
            summarizableItemList.Clear();
        }

        /// <summary>
        /// Adds the specified ISummarizable to the list of summarizable items to be
        /// evaluated and displayed when requested
        /// </summary>
        /// <param name="summarizableItem">
        /// An ISummarizable implementation to be evaluated and displayed when requested
        /// </param>
        public void AddSummarizableItem(ISummarizable summarizableItem) {
            if (summarizableItem != null) {
                summarizableItemList.Add(summarizableItem);
            }
        }

        /// <summary>
        /// Adds the specified list of ISummarizable to the list of summarizable items 
        /// to be evaluated and displayed when requested
        /// </summary>
        /// <param name="summarizableItems">
        /// A list of classes that implement ISummarizable to be evaluated and displayed
        /// when requested
        /// </param>
        public void AddSummarizableItems(System.Collections.IList summarizableItems) {
            if (summarizableItems != null) {
                foreach (ISummarizable item in summarizableItems) {
                    summarizableItemList.Add(item);
                }
            }
        }

        /// <summary>
        /// Displays the summarized information on a richtextbox control
        /// </summary>
        public void Summarize() {
            // Clear the previous summarization
            this.summaryRichTextBox.Clear();

            // Loop through each ISummarizable item, calling GetSummaryInfo
            // and add their information in human-readable form to the Summary
            // Box Rich Text Box
            IList<SummarizableEntry> summarizableEntryList;
            foreach (ISummarizable summarizableItem in summarizableItemList) {
                // For each ISummarizable item, retrieve the list of summarizable
                // entries
                summarizableEntryList = summarizableItem.GetSummaryInfo();
                if (summarizableEntryList != null) {
                    foreach (SummarizableEntry summarizableEntry in summarizableEntryList) {
                        // Write the entry text
                        this.summaryRichTextBox.AppendText(summarizableEntry.EntryText);

                        // Stop if this is simply a new entry line
                        if (summarizableEntry.EntryText == System.Environment.NewLine) {
                            continue;
                        }

                        // Retrieve the first line of text
                        string firstLineOfText = summarizableEntry.EntryText;
                        int    newLineIndex    = summarizableEntry.EntryText.IndexOf(System.Environment.NewLine);
                        if (newLineIndex > 0) {
                            firstLineOfText = summarizableEntry.EntryText.Remove(newLineIndex);
                        }

                        // The entry is present, find it back and highlight it using the Entry Font Style
                        int start = this.summaryRichTextBox.Find(firstLineOfText, 0, RichTextBoxFinds.Reverse);
                        if (start == -1) {
                            continue;
                        }

                        int length = summarizableEntry.EntryText.Length;
                        this.summaryRichTextBox.Select(start, length);
                        this.summaryRichTextBox.SelectionFont = new System.Drawing.Font(this.summaryRichTextBox.Font, summarizableEntry.EntryFontStyle);
                    }
                }
            }

            // Select the beginning of the document, so the user can scroll down as needed
            ScrollToTop();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Selects the beginning of the rich text box (0, 0), and scrolls the contents
        /// into view of the beginning
        /// </summary>
        private void ScrollToTop() {
            this.summaryRichTextBox.Select(0, 0);
            this.summaryRichTextBox.ScrollToCaret();
        }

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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.labelSummary = new System.Windows.Forms.Label();
            this.summaryRichTextBox = new System.Windows.Forms.RichTextBox();
            this.toolTipSummary = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // labelSummary
            // 
            this.labelSummary.AutoSize = true;
            this.labelSummary.Location = new System.Drawing.Point(16, 4);
            this.labelSummary.Name = "labelSummary";
            this.labelSummary.Size = new System.Drawing.Size(92, 13);
            this.labelSummary.TabIndex = 0;
            this.labelSummary.Text = "Options Summary:";
            // 
            // summaryRichTextBox
            // 
            this.summaryRichTextBox.AcceptsTab = true;
            this.summaryRichTextBox.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.summaryRichTextBox.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.summaryRichTextBox.CausesValidation = false;
            this.summaryRichTextBox.Cursor = System.Windows.Forms.Cursors.Default;
            this.summaryRichTextBox.Location = new System.Drawing.Point(16, 20);
            this.summaryRichTextBox.Name = "summaryRichTextBox";
            this.summaryRichTextBox.ReadOnly = true;
            this.summaryRichTextBox.Size = new System.Drawing.Size(540, 335);
            this.summaryRichTextBox.TabIndex = 1;
            this.summaryRichTextBox.Text = "";
            this.summaryRichTextBox.WordWrap = false;
            // 
            // SummaryControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.summaryRichTextBox);
            this.Controls.Add(this.labelSummary);
            this.Name = "SummaryControl";
            this.Size = new System.Drawing.Size(573, 368);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
