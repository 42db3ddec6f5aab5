namespace DocumentWorkflow.Types
{
    /// <summary>
    /// Holds results from the different action kinds; setting them raises nothing, so callers raise
    /// the change through NotifyOnValueChange.
    /// </summary>
    public class CustomActionControlValue : WorkflowControlValue
    {
        private int? _dmsStoredProcedureResult;

        /// <summary>
        /// Wartość zwrócona w wyniku przeprowadzenia akcji z poziomu DMS procedury
        /// </summary>
        public int? DMSProcedureResult
        {
            get { return _dmsStoredProcedureResult; }
            set { _dmsStoredProcedureResult = value; }
        }

        private int? _erpStoredProcedureResult;

        /// <summary>
        /// Wartość zwrócona w wyniku przeprowadzenia akcji z poziomu ERP procedury
        /// </summary>
        public int? ERPStoredProcedureResult
        {
            get { return _erpStoredProcedureResult; }
            set { _erpStoredProcedureResult = value; }
        }

        private int? _executableFileResult;

        /// <summary>
        /// Wartość zwrócona w wyniku przeprowadzenia akcji z poziomu pliku wykonywalnego
        /// </summary>
        public int? ExecutableFileResult
        {
            get { return _executableFileResult; }
            set { _executableFileResult = value; }
        }

        private int? _executableIISFileResult;

        /// <summary>
        /// Wartość zwrócona w wyniku przeprowadzenia akcji z poziomu pliku wykonywalnego IIS
        /// </summary>
        public int? ExecutableIISFileResult
        {
            get { return _executableIISFileResult; }
            set { _executableIISFileResult = value; }
        }

        private string _csScriptResult;

        /// <summary>
        /// Wartość zwrócona w wyniku przeprowadzenia akcji z poziomu skryptu CS
        /// </summary>
        public string CsScriptResult
        {
            get { return _csScriptResult; }
            set { _csScriptResult = value; }
        }

        /// <summary>
        /// Lets callers raise the change event once after writing one or more results.
        /// </summary>
        public void NotifyOnValueChange()
        {
            OnValueChanged();
        }

        /// <summary>
        /// A result from any one source is enough to count as a value.
        /// </summary>
        public override bool HasValue()
        {
            return DMSProcedureResult != null ||
                   ERPStoredProcedureResult != null ||
                   ExecutableFileResult != null ||
                   ExecutableIISFileResult != null ||
                   CsScriptResult != null;
        }

        /// <summary>
        /// Always true, so results never count as a difference.
        /// </summary>
        public override bool AreEquals(WorkflowControlValue comparedValue)
        {
            return true;
        }
    }
}
