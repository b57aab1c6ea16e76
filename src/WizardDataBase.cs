namespace zennono
{
    /// <summary>
    /// Base of the data a wizard edits. A new data object starts at its defaults; a copy takes
    /// its values from the object it copies instead.
    /// </summary>
    public class WizardDataBase
    {
        #region Constructors

        public WizardDataBase()
        {
            SetUpDefaultValues();
        }

        public WizardDataBase(WizardDataBase rhs)
        {
        }

        #endregion

        #region Protected methods

        protected virtual void SetUpDefaultValues()
        {
        }

        #endregion
    }
}
