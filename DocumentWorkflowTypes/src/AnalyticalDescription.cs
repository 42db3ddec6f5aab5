/*
 * Abstract base for analytical descriptions: a name, an analytical date, a financial category,
 * dimensions and a list of items, plus acceptance data. The KnownType attributes let a
 * data-contract serializer read and write the universal and accrual-note subclasses wherever this
 * base type is declared. Only Name, AnalyticalDate and FinancialCategory raise change
 * notifications; the rest are plain auto-properties.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using DocumentWorkflow.Types;
using Newtonsoft.Json;

namespace DocumentWorkflow.Types
{
    [KnownType(typeof(UniversalAnalyticalDescription))]
    [KnownType(typeof(AccrualNoteAnalyticalDescription))]
    public abstract class AnalyticalDescription : NotifyObject
    {
        private string _name;
        private IdWithName _analyticalDate;
        private IdWithName _financialCategory;

        /// <summary>
        /// Name, AnalyticalDate, FinancialCategory and Items carry comparison tags. AcceptedBy,
        /// AcceptedDate, Dimensions and IncludeDocumentAmount carry none, so they stay out of
        /// whatever reads those tags.
        /// </summary>
        [Compare("Opis")]
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
                NotifyOfPropertyChange(() => Name);
            }
        }

        [Compare("Data analityczna")]
        public IdWithName AnalyticalDate
        {
            get
            {
                return _analyticalDate;
            }
            set
            {
                _analyticalDate = value;
                NotifyOfPropertyChange(() => AnalyticalDate);
            }
        }

        [Compare("Kategoria finansowa")]
        public IdWithName FinancialCategory
        {
            get
            {
                return _financialCategory;
            }
            set
            {
                _financialCategory = value;
                NotifyOfPropertyChange(() => FinancialCategory);
            }
        }

        public string AcceptedBy { get; set; }
        public DateTime? AcceptedDate { get; set; }

        public IList<IdWithName> Dimensions { get; set; }

        [CompareEnumerable("Elementy", CompareEnumerableMode.CompareAttributes, "Różna ilość elementów", "Element {0}", false)]
        public IList<AnalyticalDescriptionItem> Items { get; set; }
        public bool IncludeDocumentAmount { get; set; }
    }
}
