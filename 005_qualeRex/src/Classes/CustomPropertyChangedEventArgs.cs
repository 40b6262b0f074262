/*
 * Carries the details of one property change as event data: the property's name, its Type, and its
 * values before and after. All four are set once by the constructor and exposed only through
 * getters, so a handler cannot alter what was reported.
 */
using System;

namespace qualeRex.Classes
{
    public class CustomPropertyChangedEventArgs : EventArgs
    {
        private Type _propertyType;
        private object _oldValue;
        private object _newValue;
        /// <summary>
        /// The initializer is always overwritten by the single constructor, so PropertyName returns
        /// whatever the caller passed, null included.
        /// </summary>
        private string _propertyName = string.Empty;

        public CustomPropertyChangedEventArgs(string ptIn_propertyName, Type ptIn_propertyType, object ptIn_oldValue, object ptIn_newValue)
        {
            _propertyName = ptIn_propertyName;
            _propertyType = ptIn_propertyType;
            _oldValue = ptIn_oldValue;
            _newValue = ptIn_newValue;
        }

        public string PropertyName
        {
            get
            {
                return _propertyName;
            }
        }

        public Type PropertyType
        {
            get
            {
                return _propertyType;
            }
        }

        public object OldValue
        {
            get
            {
                return _oldValue;
            }
        }

        public object NewValue
        {
            get
            {
                return _newValue;
            }
        }
    }
}
