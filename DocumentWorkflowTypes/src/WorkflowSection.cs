using System.Collections.Generic;
using Newtonsoft.Json;

namespace DocumentWorkflow.Types
{
    /// <summary>
    /// Sekcja - element karty workflow. Sekcja zawiera workflow (kolekcja kontrolek Controls).
    /// </summary>
    public class WorkflowSection : NotifyObject, IWorkflowCardElement
    {
        /// <summary>
        /// Id sekcji nadawane na serverze
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Sections are plain NotifyObjects that hold controls; only Name, IsExpanded and IsVisible
        /// raise change notifications.
        /// </summary>
        private string name;

        /// <summary>
        /// Nazwa sekcji (np. nagłówek, stopka, etc)
        /// </summary>
        public string Name
        {
            get { return name; }
            set
            {
                name = value;
                NotifyOfPropertyChange(() => Name);
            }
        }

        /// <summary>
        /// Pozycja sekcji względem pierwszej krawędzi menu workflow
        /// </summary>
        public int Position { get; set; }

        public bool IsStaticColumnCountMode { get; set; }

        public int ColumnCount { get; set; }

        public SectionColumnSize ControlsMaxWidth { get; set; }

        /// <summary>
        /// IsExpanded is view state and stays out of the JSON, so a deserialized section gets true
        /// from the constructor.
        /// </summary>
        [JsonIgnore] private bool _isExpanded;

        /// <summary>
        /// Informuje czy sekcja została rozwinięta (IsExpanded = true) czy zwinięta (IsExpanded = false)
        /// </summary>
        [JsonIgnore]
        public bool IsExpanded
        {
            get { return _isExpanded; }
            set
            {
                _isExpanded = value;
                NotifyOfPropertyChange(() => IsExpanded);
            }
        }

        /// <summary>
        /// Sections start visible.
        /// </summary>
        private bool isVisible = true;

        public bool IsVisible
        {
            get { return isVisible; }
            set
            {
                isVisible = value;
                NotifyOfPropertyChange(() => IsVisible);
            }
        }

        public WorkflowSection()
        {
            // Controls starts as an empty list so that a new section can be enumerated at once.
            Controls = new List<WorkflowControl>();
            IsExpanded = true;
        }

        /// <summary>
        /// Lista kontrolek workflow
        /// </summary>
        public IList<WorkflowControl> Controls { get; set; }

        public override string ToString()
        {
            return $"{Id} {Name}";
        }
    }
}
