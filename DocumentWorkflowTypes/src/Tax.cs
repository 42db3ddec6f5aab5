/*
 * Tax rate with id, group and optional alias. Its Name is recomputed from Value and Alias whenever
 * either is set, and equality and hashing use only Id, Value and Alias.
 */
using System;

namespace DocumentWorkflow.Types
{
    public class Tax : ICloneable
    {
        private decimal _value;
        private string _alias;
        public Tax() { }

        /// <summary>
        /// A null source yields an empty tax whose Name stays null, because neither the Value nor
        /// the Alias setter runs.
        /// </summary>
        public Tax(Tax tax)
        {
            if (tax != null)
            {
                Value = tax.Value;
                Alias = tax.Alias;
                Group = tax.Group;
                Id    = tax.Id;
                Name  = Name;
            }
        }

        public int Id { get; set; }
        public string Name { get; private set; }
        public string Group { get; set; }

        public decimal Value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
                calcName();
            }
        }
        public string Alias
        {
            get
            {
                return _alias;
            }
            set
            {
                _alias = value;
                calcName();
            }
        }

        private void calcName()
        {
            Name = ToString();
        }

        public override string ToString()
        {
            // The alias is used only for a zero or negative rate. Otherwise Value is scaled and
            // truncated, so 0.23 gives 23% and 0.075 gives 7%.
            if (!string.IsNullOrEmpty(Alias) && Value <= 0)
                return Alias;
            else
                return $"{(int)(Value * 100)}%";
        }

        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType()) 
                return false; 

            Tax other = obj as Tax;
            // Group and Name are ignored, so two taxes that differ only in group are equal.
            return Id == other.Id && Value == other.Value && Alias == other.Alias;
        }

        public override int GetHashCode()
        {
            return $"{Id}_{Value}_{Alias}".GetHashCode();
        }

        public object Clone()
        {
            return new Tax(this);
        }
    }
}
