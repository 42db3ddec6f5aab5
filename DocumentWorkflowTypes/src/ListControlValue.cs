/*
 * List entry that extends the id and name pair with a string id and a default flag.
 */
namespace DocumentWorkflow.Types
{
    public class ListControlValue : IdWithName
    {
        private bool _isDefault;
        public string StringId { get; set; }

        public bool IsDefault
        {
            get { return _isDefault; }
            set
            {
                _isDefault = value;
                NotifyOfPropertyChange(() => IsDefault);
            }
        }

        /// <summary>
        /// Returns a shallow copy typed as ListControlValue, so callers need no cast.
        /// </summary>
        public virtual ListControlValue Clone()
        {
            return MemberwiseClone() as ListControlValue;
        }
    }
}
