namespace zennono
{
    /// <summary>
    /// Sets the Hyper-V VSS pin and cmd files. The install, add and remove steps are the base ones
    /// unchanged.
    /// </summary>
    class HyperVWorkflow : WorkflowBase
    {
        #region Constructors

        public HyperVWorkflow(ClusterConfigWizardData wizData)
            : base(wizData)
        {
            PinFile = "avhypervvss.pin";
            CmdFile = "avhypervvss.cmd";
        }

        #endregion Constructors
    }
}
