/*
 * A list-type workflow control model that holds its selectable values, identity, column and
 * position, and the settings that drive its initialization from SQL, C# script or a custom list.
 * Each property with a backing field raises a change notification through the base class when set.
 * ListInitType is the source for the init mode and dictionary query: assigning it copies its
 * InitType onto this control, and DictionaryQuery and CustomListId read through to it. Clone
 * yields a copy whose Values collection is rebuilt from cloned elements.
 */
using Newtonsoft.Json;
using System.Collections.ObjectModel;
using System.Linq;

namespace DocumentWorkflow.Types
{
    public class MultiLineControlList : NotifyObject, IReorderableListElement, ISQLInitializableControl, ISQLCustomListInitializableControl
    {
        /// <summary>
        /// Both members start non-null, so on a new instance DictionaryQuery writes reach
        /// ListInitType and Clone can enumerate Values.
        /// </summary>
        public MultiLineControlList()
        {
            Values = new ObservableCollection<ListControlValue>();
            ListInitType = new ListInitType();
        }

        private ObservableCollection<ListControlValue> values;
        private int _id;
        private string _name;
        private int _companyId;
        private WorkflowControlInitType _initType;
        private string _sqlQuery;
        private string _csScriptReferencesInit;
        private string _csScriptGeneratedInit;
        private string _csScriptUserInit;
        private ComboType _listWorkMode;
        private bool isSearchForAnyStringModeEnabled;
        private int _position;
        private string _columnName;
        private bool _isInitiatedEveryTime;
        private ListInitType _listInitType;

        public ObservableCollection<ListControlValue> Values
        {
            get { return values; }
            set
            {
                values = value;
                NotifyOfPropertyChange(() => Values);
            }
        }

        public int Id
        {
            get { return _id; }
            set
            {
                _id = value;
                NotifyOfPropertyChange(() => Id);
            }
        }

        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                NotifyOfPropertyChange(() => Name);
            }
        }

        public int CompanyId
        {
            get { return _companyId; }
            set
            {
                _companyId = value;
                NotifyOfPropertyChange(() => CompanyId);
            }
        }

        public WorkflowControlInitType InitType
        {
            get { return _initType; }
            set
            {
                _initType = value;
                NotifyOfPropertyChange(() => InitType);
            }
        }

        public string SqlQuery
        {
            get { return _sqlQuery; }
            set
            {
                _sqlQuery = value;
                NotifyOfPropertyChange(() => SqlQuery);
            }
        }

        /// <summary>
        /// This property and InitOrder, IsInit and InitRequired are plain auto-properties, so
        /// setting them raises no change notification, unlike their neighbours.
        /// </summary>
        public string CsScriptNameInit { get; set; }

        public string CsScriptReferencesInit
        {
            get { return _csScriptReferencesInit; }
            set
            {
                _csScriptReferencesInit = value;
                NotifyOfPropertyChange(() => CsScriptReferencesInit);
            }
        }

        public string CsScriptGeneratedInit
        {
            get { return _csScriptGeneratedInit; }
            set
            {
                _csScriptGeneratedInit = value;
                NotifyOfPropertyChange(() => CsScriptGeneratedInit);
            }
        }

        public string CsScriptUserInit
        {
            get { return _csScriptUserInit; }
            set
            {
                _csScriptUserInit = value;
                NotifyOfPropertyChange(() => CsScriptUserInit);
            }
        }

        public int? InitOrder { get; set; }

        public ComboType ListWorkMode
        {
            get { return _listWorkMode; }
            set
            {
                _listWorkMode = value;
                NotifyOfPropertyChange(() => ListWorkMode);
            }
        }

        public bool IsInit { get; set; }

        public bool IsSearchForAnyStringModeEnabled
        {
            get { return isSearchForAnyStringModeEnabled; }
            set
            {
                isSearchForAnyStringModeEnabled = value;
                NotifyOfPropertyChange(() => IsSearchForAnyStringModeEnabled);
            }
        }

        public int Position
        {
            get { return _position; }
            set
            {
                _position = value;
                NotifyOfPropertyChange(() => Position);
            }
        }

        public string ColumnName
        {
            get { return _columnName; }
            set
            {
                _columnName = value;
                NotifyOfPropertyChange(() => ColumnName);
            }
        }

        /// <summary>
        /// Stores into CompanyId rather than a field of its own. A null value is saved as 0, so the
        /// getter never returns null: assigning null and then reading gives 0. Only the CompanyId
        /// notification is raised.
        /// </summary>
        public int? InitSqlCompanyId
        {
            get { return CompanyId; }
            set { CompanyId = (value.HasValue) ? value.Value : 0; }
        }

        public bool IsInitiatedEveryTime
        {
            get { return _isInitiatedEveryTime; }
            set
            {
                _isInitiatedEveryTime = value;
                NotifyOfPropertyChange(() => IsInitiatedEveryTime);
            }
        }

        /// <summary>
        /// Returns the same constant whatever the instance's state.
        /// </summary>
        public ControlType GetControlType()
        {
            return ControlType.List;
        }

        public ListInitType ListInitType
        {
            get
            {
                return _listInitType;
            }
            set
            {
                _listInitType = value;
                // Assigning null clears the reference but leaves InitType at its last value. For a
                // non-null value, the InitType notification is raised before the ListInitType
                // notification.
                if (value != null)
                {
                    InitType = value.InitType;
                }
                NotifyOfPropertyChange(() => ListInitType);
            }
        }

        /// <summary>
        /// Reads and writes the query held on ListInitType. When ListInitType is null, the getter
        /// returns null and the setter does nothing and raises no notification.
        /// </summary>
        public string DictionaryQuery
        {
            get
            {
                if (ListInitType == null)
                {
                    return null;
                }
                return ListInitType.SqlQuery;
            }
            set
            {
                if (ListInitType == null)
                {
                    return;
                }
                // Changes the shared ListInitType object in place, so any other holder of that
                // object sees the new query too.
                ListInitType.SqlQuery = value;
                NotifyOfPropertyChange(() => DictionaryQuery);
            }
        }

        public bool HasCustomList
        {
            get
            {
                // True only when ListInitType exists and carries a CustomListId. Being derived, it
                // raises no notification when either of those changes.
                return ListInitType != null && ListInitType.CustomListId.HasValue;
            }
        }

        public int? CustomListId
        {
            get
            {
                // Going through HasCustomList avoids dereferencing a null ListInitType.
                if (!HasCustomList)
                {
                    return null;
                }

                return ListInitType.CustomListId;
            }
        }

        public bool InitRequired { get; set; }

        public virtual MultiLineControlList Clone()
        {
            // MemberwiseClone copies references, so the copy and the original share one
            // ListInitType object; a DictionaryQuery change on either shows on both.
            var c = (MultiLineControlList)MemberwiseClone();
            // Gives the copy its own collection of cloned items, so adding, removing or editing
            // values on the clone leaves the original's list untouched.
            c.Values = new ObservableCollection<ListControlValue>(Values.Select(e => e.Clone()));

            return c;
        }
    }
}
