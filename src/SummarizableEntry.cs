using System.Drawing;

namespace zennono
{
    /// <summary>
    /// One piece of text for the summary, with the font style it is shown in.
    /// </summary>
    public class SummarizableEntry
    {
        #region Private data members

        private string entryText;
        private FontStyle entryFontStyle;

        #endregion

        #region Constructors

        public SummarizableEntry(string text)
            : this(text, FontStyle.Regular)
        {
        }

        public SummarizableEntry(string text, FontStyle fontStyle)
        {
            entryText = text;
            entryFontStyle = fontStyle;
        }

        #endregion

        #region Public properties

        public string EntryText
        {
            get { return entryText; }
        }

        public FontStyle EntryFontStyle
        {
            get { return entryFontStyle; }
        }

        #endregion
    }
}
