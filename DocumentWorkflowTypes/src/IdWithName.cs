/*
 * An id and name pair with value equality, a change notification on Name, and shallow cloning.
 */
using System;

namespace DocumentWorkflow.Types
{
    public class IdWithName : NotifyObject, ICloneable
    {
        private string _name;
        public IdWithName()
        {

        }

        public IdWithName(int id, string name)
        {
            Id = id;
            Name = name;
        }

        [Compare("Id")]
        public int Id
        {
            get; set;
        }

        [Compare("Nazwa")]
        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                OnNameChanged();
            }
        }

        /// <summary>
        /// Equality needs the exact same runtime type, so a ListControlValue never equals a plain
        /// IdWithName that has the same Id and Name.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || this.GetType() != obj.GetType())
                return false;

            IdWithName other = obj as IdWithName;
            return Id == other.Id && Name == other.Name;
        }

        /// <summary>
        /// Virtual so a subclass can react to a Name change; the Name setter routes every
        /// assignment through it.
        /// </summary>
        protected virtual void OnNameChanged()
        {
            NotifyOfPropertyChange(() => Name);
        }

        /// <summary>
        /// Hashes the text "Id_Name", so any two objects that Equals accepts produce the same hash;
        /// Id 5 with a null Name hashes "5_".
        /// </summary>
        public override int GetHashCode()
        {
            return string.Format("{0}_{1}", Id, Name).GetHashCode();
        }

        public override string ToString()
        {
            return Name;
        }

        public virtual object Clone()
        {
            return MemberwiseClone();
        }
    }
}
