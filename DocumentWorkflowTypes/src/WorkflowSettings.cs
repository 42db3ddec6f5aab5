/*
 * Holds one workflow's settings as properties on a NotifyObject: outbox book options, mapped
 * controls, five mobile parameters with label flags, advanced search controls, and company and
 * document-creation options. The constructor creates the collections, and every setter stores its
 * value in a backing field. Some setters then raise a change notification, two raise only the
 * "before" one, and the rest raise none. When code changes Parameter1 to Parameter5 inside the
 * same objects, it must call RefreshMobileParameters afterwards so the bindings see the change.
 */
using System.Collections.ObjectModel;
using Caliburn.Micro;

namespace DocumentWorkflow.Types
{
	/// <summary>
	/// Settings for one workflow. Many properties raise no change notification, so bindings see
	/// them only on reload or refresh.
	/// </summary>
	public class WorkflowSettings : NotifyObject
	{
		/// <summary>
		/// All collections start empty, not null.
		/// </summary>
		public WorkflowSettings()
		{
			// None of the collection setters checks for null, so assigning null later undoes the
			// empty-collection guarantee set up here.
			OutboxBookStages = new ObservableCollection<Stage>();
			Observers = new ObservableCollection<DocumentObserver>();
			AdvancedSearchControls = new ObservableCollection<WorkflowControl>();
            CreatingDocumentPermissions = new ObservableCollection<Permission>();
		}
		bool _canPrintOutboxBook;

		public bool CanPrintOutboxBook
		{
			get { return _canPrintOutboxBook; }
			set
			{
				// Setting this from code does not update a bound view, because the setter raises
				// no notification.
				_canPrintOutboxBook = value;

			}
		}

	    ObservableCollection<Stage> _outboxBookStages;
		public ObservableCollection<Stage> OutboxBookStages
		{
			get { return _outboxBookStages; }
			set
			{
				// Assigning a new collection raises nothing, so a bound view keeps showing the old
				// instance. Adding and removing items in place raises CollectionChanged through
				// ObservableCollection instead.
				_outboxBookStages = value;
			}
		}

		ObservableCollection<DocumentObserver> _observers;
		public ObservableCollection<DocumentObserver> Observers
		{
			get { return _observers; }
			set
			{
				_observers = value;
			}
		}

        ObservableCollection<Permission> _creatingDocumentPermissions;
        public ObservableCollection<Permission> CreatingDocumentPermissions
        {
            get { return _creatingDocumentPermissions; }
            set {
                _creatingDocumentPermissions = value;
                // Only the "before" notification is raised, and it fires after the field already
                // holds the new collection. No after-change notification follows.
                NotifyOfBeforePropertyChange(() => CreatingDocumentPermissions);
            }
        }

		/// <summary>
		/// Each mapped-control property stores a reference to a WorkflowControl object and raises
		/// no notification when it is replaced.
		/// </summary>
		WorkflowControl _mappedControlForContractor;
		public WorkflowControl MappedControlForContractor
		{
			get { return _mappedControlForContractor; }
			set { _mappedControlForContractor = value; }
		}

		WorkflowControl _mappedControlForRecipientAddress;
		public WorkflowControl MappedControlForRecipientAddress
		{
			get { return _mappedControlForRecipientAddress; }
			set { _mappedControlForRecipientAddress = value; }
		}

		WorkflowControl _mappedControlForDeclaredValue;
		public WorkflowControl MappedControlForDeclaredValue
		{
			get { return _mappedControlForDeclaredValue; }
			set { _mappedControlForDeclaredValue = value; }
		}

		WorkflowControl _mappedControlForWeight;
		public WorkflowControl MappedControlForWeight
		{
			get { return _mappedControlForWeight; }
			set { _mappedControlForWeight = value; }
		}

		WorkflowControl _mappedControlForShipmentNumber;
		public WorkflowControl MappedControlForShipmentNumber
		{
			get { return _mappedControlForShipmentNumber; }
			set { _mappedControlForShipmentNumber = value; }
		}

		WorkflowControl _mappedControlForComments;
		public WorkflowControl MappedControlForComments
		{
			get { return _mappedControlForComments; }
			set { _mappedControlForComments = value; }
		}

		WorkflowControl _mappedControlForShipmentFee;
		public WorkflowControl MappedControlForShipmentFee
		{
			get { return _mappedControlForShipmentFee; }
			set { _mappedControlForShipmentFee = value; }
		}

		WorkflowControl _mappedControlForShipmentValue;
		public WorkflowControl MappedControlForShipmentValue
		{
			get { return _mappedControlForShipmentValue; }
			set { _mappedControlForShipmentValue = value; }
		}

		string _outboxBookOwnData;
		public string OutboxBookOwnData
		{
			get { return _outboxBookOwnData; }
			// Unlike the neighbouring outbox book properties, this one notifies bindings on every
			// set.
			set { _outboxBookOwnData = value; NotifyOfPropertyChange(() => OutboxBookOwnData); }
		}

		bool _workWithMobile;

		public bool WorkWithMobile
		{
			get { return _workWithMobile; }
			// Raises no notification, so a view bound to this flag sees a change only on reload or
			// refresh.
			set { _workWithMobile = value; }
		}

		/// <summary>
		/// Parameter1 and Parameter2 each have a mapped control; Parameters 3 to 5 do not.
		/// </summary>
		WorkflowControl _mappedControlForParameter1;
		/// <summary>
		/// Parameter1 has a mapped control here, but no code in this class links
		/// MappedControlForParameter1 to Parameter1.
		/// </summary>
		public WorkflowControl MappedControlForParameter1
		{
			get { return _mappedControlForParameter1; }
			set { _mappedControlForParameter1 = value; }
		}

		WorkflowControl _mappedControlForParameter2;
		public WorkflowControl MappedControlForParameter2
		{
			get { return _mappedControlForParameter2; }
			set { _mappedControlForParameter2 = value; }
		}


		IdWithName _Parameter1;
		public IdWithName Parameter1
		{
			get { return _Parameter1; }
			set
			{
				// There is no equality check, so assigning the same object again still raises
				// PropertyChanged.
				_Parameter1 = value;
				NotifyOfPropertyChange(() => Parameter1);
			}
		}


		IdWithName _Parameter2;
		public IdWithName Parameter2
		{
			get { return _Parameter2; }
			set
			{
				_Parameter2 = value;
				NotifyOfPropertyChange(() => Parameter2);
			}
		}


		IdWithName _Parameter3;
		public IdWithName Parameter3
		{
			get { return _Parameter3; }
			set
			{
				_Parameter3 = value;
				NotifyOfPropertyChange(() => Parameter3);
			}
		}


		IdWithName _Parameter4;
		public IdWithName Parameter4
		{
			get { return _Parameter4; }
			set
			{
				_Parameter4 = value;
				NotifyOfPropertyChange(() => Parameter4);
			}
		}


		IdWithName _Parameter5;
		public IdWithName Parameter5
		{
			get { return _Parameter5; }
			set
			{
				_Parameter5 = value;
				NotifyOfPropertyChange(() => Parameter5);
			}
		}
		/// <summary>
		/// Re-notifies all five parameters at once so the bindings pick up changes made inside the
		/// same IdWithName objects, which the setters cannot see.
		/// </summary>
		public void RefreshMobileParameters()
		{
			// Each parameter gets its own notification, which lets bindings reread all five.
			NotifyOfPropertyChange(() => Parameter1);
			NotifyOfPropertyChange(() => Parameter2);
			NotifyOfPropertyChange(() => Parameter3);
			NotifyOfPropertyChange(() => Parameter4);
			NotifyOfPropertyChange(() => Parameter5);
		}


		bool _showLabelForParameter1;
		public bool ShowLabelForParameter1
		{
			get { return _showLabelForParameter1; }
			set
			{
				// The label flags match Parameter1 to Parameter5 by number, and each one notifies
				// on every set, even when the value is unchanged.
				_showLabelForParameter1 = value;
				NotifyOfPropertyChange(() => ShowLabelForParameter1);
			}
		}

		bool _showLabelForParameter2;
		public bool ShowLabelForParameter2
		{
			get { return _showLabelForParameter2; }
			set
			{
				_showLabelForParameter2 = value;
				NotifyOfPropertyChange(() => ShowLabelForParameter2);
			}
		}

		bool _showLabelForParameter3;
		public bool ShowLabelForParameter3
		{
			get { return _showLabelForParameter3; }
			set
			{
				_showLabelForParameter3 = value;
				NotifyOfPropertyChange(() => ShowLabelForParameter3);
			}
		}

		bool _showLabelForParameter4;
		public bool ShowLabelForParameter4
		{
			get { return _showLabelForParameter4; }
			set
			{
				_showLabelForParameter4 = value;
				NotifyOfPropertyChange(() => ShowLabelForParameter4);
			}
		}

		bool _showLabelForParameter5;
		public bool ShowLabelForParameter5
		{
			get { return _showLabelForParameter5; }
			set
			{
				_showLabelForParameter5 = value;
				NotifyOfPropertyChange(() => ShowLabelForParameter5);
			}
		}
        ObservableCollection<WorkflowControl> _advancedSearchControls;
        public ObservableCollection<WorkflowControl> AdvancedSearchControls
        {
            get { return _advancedSearchControls; }
            set { _advancedSearchControls = value;
                   // As with CreatingDocumentPermissions, the "before" notification fires after
                   // the field is set, and no after-change notification follows.
                   NotifyOfBeforePropertyChange(() => AdvancedSearchControls);
            }
        }
	    /// <summary>
	    /// No notification is raised, so a change after binding is not shown.
	    /// </summary>
	    public int MaximumNumberOfControlsCardColumns { get; set; }

	    int? _companyId;
        /// <summary>
        /// A nullable int, so null can be stored and notified like any other value.
        /// </summary>
        public int? CompanyId
        {
            get { return _companyId; }
            set { _companyId = value; NotifyOfPropertyChange(() => CompanyId); }
        }

	    bool _workflowCardVisibilityFromPropagationMoment;

	    public bool WorkflowCardVisibilityFromPropagationMoment
	    {
	        get { return _workflowCardVisibilityFromPropagationMoment; }
	        set
	        {
	            // Every set, including setting the same value again, raises PropertyChanged for
	            // this flag.
	            _workflowCardVisibilityFromPropagationMoment = value;
	            NotifyOfPropertyChange(() => WorkflowCardVisibilityFromPropagationMoment);
	        }
	    }

	    bool _isAutoSaveOnDocumentCreationEnabled;

	    public bool IsAutoSaveOnDocumentCreationEnabled
	    {
	        get { return _isAutoSaveOnDocumentCreationEnabled; }
	        set
	        {
	            // The setter only stores the flag and notifies bindings, with no check against the
	            // other settings.
	            _isAutoSaveOnDocumentCreationEnabled = value;
	            NotifyOfPropertyChange(() => IsAutoSaveOnDocumentCreationEnabled);
	        }
	    }

        bool _useCurrentCompany;

        public bool UseCurrentCompany
        {
            get { return _useCurrentCompany; }
            set
            {
                // Setting this flag does not change CompanyId, and setting CompanyId does not
                // change this flag. No code in this class ties the two together.
                _useCurrentCompany = value;
                NotifyOfPropertyChange(() => UseCurrentCompany);
            }
        }

	}
}
