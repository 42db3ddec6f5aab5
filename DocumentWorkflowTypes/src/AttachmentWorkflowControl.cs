
/*
 * An attachment field on a workflow form that carries four settings: versioning, whether the
 * documents manager is the source, a company id, and a mapping flag. Each setter stores the new
 * value and then raises a change notification for bindings. ControlEntity copies all four to and
 * from their own record columns. When it reads a record back, it uses the Scan kind returned here
 * to pick this class.
 */
namespace DocumentWorkflow.Types
{
    /// <summary>
    /// Attachment field; GetControlType reports Scan, which decides the type id written to the
    /// record.
    /// </summary>
    public class AttachmentWorkflowControl : WorkflowControl, IHasCompanyId
    {
        private bool _attachmentVersioning;

        private int _companyId;

        private bool _documentsManagerAsSource;

        private bool _isMappingToErpXl;

        public override ControlType GetControlType()
        {
            return ControlType.Scan;
        }

        public bool AttachmentVersioning
        {
            get
            {
                return _attachmentVersioning;
            }
            set
            {
                _attachmentVersioning = value;
                NotifyOfPropertyChange(() => AttachmentVersioning);
            }
        }

        public bool DocumentsManagerAsSource
        {
            get
            {
                return _documentsManagerAsSource;
            }
            set
            {
                _documentsManagerAsSource = value;
                NotifyOfPropertyChange(() => DocumentsManagerAsSource);
            }
        }

        /// <summary>
        /// Saved through DKO_CompanyId; a null record value loads back as 0.
        /// </summary>
        public int CompanyId
        {
            get
            {
                return _companyId;
            }
            set
            {
                _companyId = value;
                NotifyOfPropertyChange(() => CompanyId);
            }
        }

        /// <summary>
        /// Saved as DKO_IsAttachmentMappingToErpXl.
        /// </summary>
        public bool IsMappingToErpXl
        {
            get
            {
                return _isMappingToErpXl;
            }
            set
            {
                _isMappingToErpXl = value;
                NotifyOfPropertyChange(() => IsMappingToErpXl);
            }
        }

        /// <summary>
        /// Interpolation turns a null Name into an empty string, so an unnamed field shows as
        /// [Scan] followed by empty quotes, while a field named Invoice shows as [Scan] "Invoice".
        /// </summary>
        public override string ToString()
        {
            return $"[Scan] \"{Name}\"";
        }
    }
}
