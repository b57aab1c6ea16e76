/*
 * Event data pairing a text value with the index of the quadrant it belongs to. Both are plain
 * settable properties with no checks. A new instance, made with the default constructor, starts
 * with index 0 and null text.
 */
using System;

namespace zennono
{
    internal class TextChangedEventArgs : EventArgs
    {
        #region Nested Types

        #endregion

        #region Private data members

        private int quadrantIndex;
        private String text;

        #endregion

        #region Constructors
        #endregion

        #region Public properties

        public int QuadrantIndex
        {
            get { return quadrantIndex; }
            set { quadrantIndex = value; }
        } /* end QuadrantIndex */

        public String Text
        {
            get { return text; }
            set { text = value; }
        } /* end Text */

        #endregion

        #region Public methods
        #endregion

        #region Protected properties
        #endregion

        #region Protected methods
        #endregion

        #region Private properties
        #endregion

        #region Private methods
        #endregion
    }
}
