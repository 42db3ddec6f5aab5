/*
 * Describes one column of a multi-line control: its control type, names, ERP mapping, company,
 * list source, position and display options. Most setters store the value and raise a change
 * notification. Some values are derived rather than stored: Enabled combines the stored flag with
 * IsReadOnly, ComboType comes from the attached list, and Format depends on DateAndTime. The typed
 * constructor sets per-type defaults on top of the parameterless one, and Clone copies the column
 * while giving the copy its own list.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace DocumentWorkflow.Types
{
    public class MultiLineControlColumn : NotifyObject, IReorderableListElement, IHasCanPreviewERPDocument, IHasCompanyId
    {
        /// <summary>
        /// Columns start enabled, allowed to preview ERP documents, and with an empty workflow type
        /// collection; the fields are set directly, so no notification fires.
        /// </summary>
        public MultiLineControlColumn()
        {
            _enabled = true;
            _canPreviewErpDocument = true;

            WorkflowTypes = new ObservableCollection<WorkflowSummary>();
        }

        /// <summary>
        /// Chains to the parameterless constructor first. A DateTime column gets DateAndTime set to
        /// false, which gives the date-only Format; a WorkflowDocuments column gets
        /// ShowOnlyActiveDocuments set to false; other types leave both null.
        /// </summary>
        public MultiLineControlColumn(ControlType controlType, bool supportsMapping) : this()
        {
            ControlType = controlType;
            SupportsMapping = supportsMapping;

            if (controlType == ControlType.DateTime)
                DateAndTime = false;

            else if (controlType == ControlType.WorkflowDocuments)
                ShowOnlyActiveDocuments = false;
        }

        public int Id { get; set; }
        public ControlType ControlType { get; set; }

        private string _name;
        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                NotifyOfPropertyChange(() => Name);
            }
        }

        private string _displayName;
        public string DisplayName
        {
            get { return _displayName; }
            set
            {
                _displayName = value;
                NotifyOfPropertyChange(() => DisplayName);
            }
        }

        private ErpDocumentMappedField _mappedField;
        public ErpDocumentMappedField MapToErpControl
        {
            get { return _mappedField; }
            set
            {
                _mappedField = value;
                NotifyOfPropertyChange(() => MapToErpControl);
            }
        }

        private int _companyId;
        public int CompanyId
        {
            get { return _companyId; }
            set
            {
                _companyId = value;
                NotifyOfPropertyChange(() => CompanyId);
            }
        }

        /// <summary>
        /// Stays null until set, unless the typed constructor created a DateTime column; Format
        /// treats null the same as false.
        /// </summary>
        private bool? _dateAndTime;
        public bool? DateAndTime
        {
            get { return _dateAndTime; }
            set
            {
                _dateAndTime = value;
                NotifyOfPropertyChange(() => DateAndTime);
            }
        }

        private bool _enabled;
        public bool Enabled
        {
            // True only when the stored flag is true and IsReadOnly is false; for example, Enabled
            // set to true on a read-only column still reads false.
            get
            {
                if (!_enabled)
                    return false;
                else if (IsReadOnly)
                    return false;
                else
                    return true;
            }
            set
            {
                _enabled = value;
                NotifyOfPropertyChange(() => Enabled);
            }
        }

        private MultiLineControlList _list;
        public MultiLineControlList List
        {
            get { return _list; }
            set
            {
                _list = value;
                NotifyOfPropertyChange(() => List);
            }
        }

        public ComboType ComboType
        {
            // Falls back to ComboType.Standard when no list is attached.
            get
            {
                if (List != null) return List.ListWorkMode;
                else return ComboType.Standard;
            }
        }

        private int? _erpDocumentType;
        public int? ERPDocumentType
        {
            get { return _erpDocumentType; }
            set
            {
                _erpDocumentType = value;
                NotifyOfPropertyChange(() => ERPDocumentType);
            }
        }

        private bool? _mapFromControls;
        public bool? MapFromControls
        {
            get { return _mapFromControls; }
            set
            {
                _mapFromControls = value;
                NotifyOfPropertyChange(() => MapFromControls);
            }
        }

        private int _position;
        public int Position
        {
            get { return _position; }
            set 
            {
                _position = value;
                NotifyOfPropertyChange(() => Position);
            }
        }

        private bool _supportsMapping;
        public bool SupportsMapping
        {
            get { return _supportsMapping; }
            set
            {
                _supportsMapping = value;
                NotifyOfPropertyChange(() => SupportsMapping);
            }
        }

        public string Format
        {
            get { 
                // Null and false both give the date-only pattern; only true adds hours, minutes
                // and seconds.
                if (!DateAndTime.HasValue || !DateAndTime.Value) {
                    return "yyyy-MM-dd";
                }

                return "yyyy-MM-dd  HH:mm:ss";
            }
        }

        private bool _canPreviewErpDocument;
        public bool CanPreviewERPDocument
        {
            get
            {
                return _canPreviewErpDocument;
            }

            set
            {
                _canPreviewErpDocument = value;
                NotifyOfPropertyChange(() => CanPreviewERPDocument);
            }
        }

        /// <summary>
        /// MemberwiseClone copies every field, so WorkflowTypes and MapToErpControl stay shared
        /// with the source; only List gets its own copy through List.Clone, and a null list stays
        /// null.
        /// </summary>
        public MultiLineControlColumn Clone()
        {
            MultiLineControlColumn cloned = MemberwiseClone() as MultiLineControlColumn;
            if (List != null)
                cloned.List = List.Clone();

            return cloned;
        }

        /// <summary>
        /// Stays null unless it is set or the column type is WorkflowDocuments.
        /// </summary>
        private bool? _showOnlyActiveDocuments;
        public bool? ShowOnlyActiveDocuments
        {
            get { return _showOnlyActiveDocuments; }
            set
            {
                _showOnlyActiveDocuments = value;
                NotifyOfPropertyChange(() => ShowOnlyActiveDocuments);
            }
        }

        private bool _dontCloseDocumentDialogAfterSave;
        public bool DontCloseDocumentDialogAfterSave
        {
            get
            {
                return _dontCloseDocumentDialogAfterSave;
            }

            set
            {
                _dontCloseDocumentDialogAfterSave = value;
                NotifyOfPropertyChange(() => DontCloseDocumentDialogAfterSave);
            }
        }

        private bool _isReadOnly;
        public bool IsReadOnly
        {
            get
            {
                return _isReadOnly;
            }

            set
            {
                _isReadOnly = value;
                NotifyOfPropertyChange(() => IsReadOnly);
            }
        }

        /// <summary>
        /// Auto-property without notification: replacing the whole collection is not announced,
        /// though the ObservableCollection raises its own events when items change.
        /// </summary>
        public ObservableCollection<WorkflowSummary> WorkflowTypes { get; set; }
    }
}
