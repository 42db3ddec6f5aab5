/*
 * Base class for bindable objects that raises change notifications and validates data-annotation
 * attributes. A property can be announced before and after a change, by name or by a lambda whose
 * member name is extracted. The IDataErrorInfo indexer validates one property on demand, while
 * Validate checks the whole object. Both events start with an empty handler but are not
 * serialized, so after binary deserialization their fields are null; this is why the raisers check
 * for null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace DocumentWorkflow.Types
{
    [Serializable]
	public class NotifyObject : INotifyPropertyChanged, IDataErrorInfo
	{


		/// <summary>
		/// Overrides also see notifications raised through the lambda overload, which forwards
		/// here.
		/// </summary>
		public virtual void NotifyOfPropertyChange(string propertyName)
		{
			OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
		}

		public void NotifyOfPropertyChange<TProperty>(Expression<Func<TProperty>> property)
		{
			// e.g. () => Name raises a change for "Name"; GetMemberInfo decides which lambda
			// shapes are accepted.
			NotifyOfPropertyChange(property.GetMemberInfo().Name);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected void OnPropertyChanged(PropertyChangedEventArgs e)
		{
			// Copied to a local so a handler removed on another thread between the check and the
			// call cannot cause a null invocation.
			PropertyChangedEventHandler eventHandler = this.PropertyChanged;
			if (eventHandler != null)
				eventHandler(this, e);
		}

		[field: NonSerialized]
		public event PropertyChangedEventHandler PropertyChanged
			= (delegate { });

		/// <summary>
		/// The before-change counterpart of NotifyOfPropertyChange, raised on the separate
		/// BeforePropertyChanged event.
		/// </summary>
		public virtual void NotifyOfBeforePropertyChange(string propertyName)
		{
			OnBeforePropertyChanged(new PropertyChangedEventArgs(propertyName));
		}

		public void NotifyOfBeforePropertyChange<TProperty>(Expression<Func<TProperty>> property)
		{
			NotifyOfBeforePropertyChange(property.GetMemberInfo().Name);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected void OnBeforePropertyChanged(PropertyChangedEventArgs e)
		{
			PropertyChangedEventHandler eventHandler = this.BeforePropertyChanged;
			if (eventHandler != null)
				eventHandler(this, e);
		}

		[field: NonSerialized]
		public event PropertyChangedEventHandler BeforePropertyChanged
			= (delegate { });

		/// <summary>
		/// Gets the value.
		/// </summary>
		/// <param name="propertyName">Name of the property.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private object GetValue(string propertyName)
		{
			// The lookup goes through TypeDescriptor and is case-sensitive; an unknown name throws
			// ArgumentException.
			var properties = TypeDescriptor.GetProperties(this.GetType());
			var descriptor = properties.Find(propertyName, false);
			if (descriptor == null)
				throw new ArgumentException("Invalid property name", propertyName);

			return descriptor.GetValue(this);
		}


		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual string OnValidate(string propertyName)
		{
			// Null or empty names throw rather than returning an object-level error.
			if (string.IsNullOrEmpty(propertyName))
				throw new ArgumentException("Invalid property name", propertyName);

			string error = string.Empty;
			var value = GetValue(propertyName);
            var results = new List<ValidationResult>(1);
            // Checks only the attributes on this one property, against its current value.
            bool isResultOK = Validator.TryValidateProperty(
                value,
                new ValidationContext(this, null, null)
                {
                    MemberName = propertyName
                },
                results);

            if (!isResultOK)
            {
                // Only the first failure message is returned; an empty string means the property
                // is valid.
                error = results.First().ErrorMessage;
            }

            return error;
		}

		public string Error
		{
			// Always null, so object-level errors are never reported through this interface.
			get { return null; }
		}

		public string this[string propertyName]
		{
			get
			{
				return OnValidate(propertyName);
			}
		}

        public bool Validate()
        {
            var context = new ValidationContext(this, null, null);
            var results = new List<ValidationResult>();
            // validateAllProperties makes every validation attribute count, not only Required;
            // IValidatableObject.Validate runs only when all property checks pass.
            Validator.TryValidateObject(
                this,
                context,
                results,
                validateAllProperties: true);

            return results.Count == 0;
        }
	}
}
