using System.Collections.Generic;
using System.Runtime.Serialization;
using Newtonsoft.Json.Linq;

namespace DocumentWorkflow.Types
{
    using System;
    using Newtonsoft.Json;





    /// <summary>
    /// Lists the concrete control types the DataContract serializer may meet behind a
    /// WorkflowControl reference. A new subclass serialized that way needs its own entry.
    /// </summary>
    [KnownType(typeof(IntWorkflowControl))]
    [KnownType(typeof(DateTimeWorkflowControl))]
    [KnownType(typeof(RealWorkflowControl))]
    [KnownType(typeof(TextWorkflowControl))]
    [KnownType(typeof(BoolWorkflowControl))]
    [KnownType(typeof(ListWorkflowControl))]
    [KnownType(typeof(ErpDocumentWorkflowControl))]
    [KnownType(typeof(ErpContractorWorkflowControl))]
    [KnownType(typeof(AttachmentWorkflowControl))]
    [KnownType(typeof(LabelWorkflowControl))]
    [KnownType(typeof(AnalyticalDescriptionControl))]
    [KnownType(typeof(AnalyticalDescriptionDocumentControl))]
    [KnownType(typeof(DecimalWorkflowControl))]
    public abstract class WorkflowControl : NotifyObject, IWorkflowCardElement
    {
        private int _id;

        /// <summary>
        /// Identyfikator
        /// </summary>
        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        private Guid _guid;

        public Guid Guid
        {
            get { return _guid; }
            set
            {
                // Guid.Empty is ignored, so a deserialized or assigned empty value keeps the Guid
                // set in the constructor. A control therefore never holds an empty Guid.
                if (value == Guid.Empty) return;
                _guid = value;
            }
        }

        public WorkflowControl()
        {
            // Every control gets a fresh Guid; a non-empty deserialized one replaces it.
            this.Guid = Guid.NewGuid();
        }

        private string _name;

        public string Name
        {
            get { return _name; }
            set
            {
                // The before-change notice runs while the old name is still readable, so listeners
                // can, for example, update references keyed by the old name.
                NotifyOfBeforePropertyChange(() => Name);
                _name = value;
                NotifyOfPropertyChange(() => Name);
                NotifyOfPropertyChange(() => Self);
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

        /// <summary>
        /// Self exposes the object itself so a binding to it can be refreshed by raising Self.
        /// </summary>
        public object Self => this;

        private int _position;
        private int _showInList;
        private bool _fillEntireRow;
        private bool _controlPositionedInNewLine;
        private uint _color;

        public int Position
        {
            get { return _position; }
            set
            {
                _position = value;
                NotifyOfPropertyChange(() => Position);
            }
        }

        /// <summary>
        /// Derived from ReadOnly; the ReadOnly setter raises CanEdit too.
        /// </summary>
        public bool CanEdit => !ReadOnly;

        public abstract ControlType GetControlType();

        /// <summary>
        /// Okresla czy powinna być widoczna na liście (sprawa istotna szczególnie dla kontrolek blokowych tj. np tabel, zbiorczych opisów analtycznych)
        /// </summary>
        public int ShowInList
        {
            get { return _showInList; }
            set
            {
                _showInList = value;
                NotifyOfPropertyChange(() => ShowInList);
            }
        }

        private bool _enablePositionControlAtRowBeginning = true;

        /// <summary>
        /// Czy można się przesunąć po wierszu - jeżeli nie można oznacza to, że 
        /// kontrolka jest ustawiona na cały rząd wiersza
        /// </summary>
        public bool FillEntireRow
        {
            get { return _fillEntireRow; }
            set
            {
                _fillEntireRow = value;

                // A full-row control cannot share its row, so row-start placement and a new-line
                // start are turned off. Clearing the flag turns row-start placement back on but
                // leaves ControlPositionedInNewLine as it is.
                if (value)
                {
                    EnablePositionControlAtRowBeginning = false;
                    ControlPositionedInNewLine = false;
                }
                else
                {
                    EnablePositionControlAtRowBeginning = true;
                }

                NotifyOfPropertyChange(() => FillEntireRow);
            }
        }

        /// <summary>
        /// Czy można uztawić kontrolkę na samym początku wiersza
        /// </summary>
        public bool EnablePositionControlAtRowBeginning
        {
            get { return _enablePositionControlAtRowBeginning; }
            set
            {
                _enablePositionControlAtRowBeginning = value;
                NotifyOfPropertyChange(() => EnablePositionControlAtRowBeginning);
            }
        }

        /// <summary>
        /// Czy kontrolka jest umieszczana w nowym wierszu (można ją umieścic w nowym wierszu jeżeli FillEntireRow == false)
        /// </summary>
        public bool ControlPositionedInNewLine
        {
            get { return _controlPositionedInNewLine; }
            set
            {
                _controlPositionedInNewLine = value;
                NotifyOfPropertyChange(() => ControlPositionedInNewLine);
            }
        }

        /// <summary>
        /// Kolor kontrolki
        /// </summary>
        public uint Color
        {
            get { return _color; }
            set
            {
                _color = value;
                NotifyOfPropertyChange(() => Color);
            }
        }

        /// <summary>
        /// Czy kontrolka jest wymagana.
        /// 0 - nie wymagana
        /// 1 - wymagana dla wszystkich operacji
        /// 2 - wymagana dla operacji ze stanami
        /// 4 - wymagana dla operacji bez stanów
        /// </summary>
        public byte IsRequired { get; set; }

        private bool _readOnly;

        /// <summary>
        /// Czy kontrolka jest tylko w trybie do odczytu
        /// </summary>
        public bool ReadOnly
        {
            get { return _readOnly; }
            set
            {
                _readOnly = value;
                NotifyOfPropertyChange(() => ReadOnly);
                NotifyOfPropertyChange(() => CanEdit);
            }
        }


        public bool Visible { get; set; }

        /// <summary>
        /// Definicja wariantów opcji kontrolki. Możliwe jest tutaj przypisanie innych właściwości kontrolki (np. wysokości - Height)
        /// uzależnione od wartości innej zależności (np. w zależności od firmy na fakturze)
        /// </summary>
        public List<ControlVariantOptions> ControlVariantsOptions { get; set; }

        public virtual WorkflowControl Clone()
        {
            // Shallow copy: lists such as ControlVariantsOptions are shared with the source.
            return (WorkflowControl) MemberwiseClone();
        }



        public static implicit operator ControlEntity(WorkflowControl wc)
        {
            return new ControlEntity(wc);
        }

        public string GetFullName()
        {
            // For DisplayName "Amount" and Name "amt" this gives "Amount (amt)".
            return DisplayName + " (" + Name + ")";
        }
    }
}
