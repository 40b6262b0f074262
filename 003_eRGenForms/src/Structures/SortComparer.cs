/*
 * Orders two items by one property read through a PropertyDescriptor, so that XBindingList can
 * sort its items. If either value implements IComparable it decides the order; otherwise the
 * string forms are compared. The result is negated for a descending sort.
 */
using System.Collections;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace eRGenForms.Structures
{
    //Created in order to sort a BindingList
    public class SortComparer<T> : IComparer<T>
    {
        private ListSortDirection _sortDirection;
        private PropertyDescriptor _propDescriptor;

        public SortComparer(PropertyDescriptor propDescriptor,
                            ListSortDirection sortDirection)
        {
            _propDescriptor = propDescriptor;
            _sortDirection = sortDirection;
        }

        int IComparer<T>.Compare(T x, T y)
        {
            object xValue = _propDescriptor.GetValue(x);
            object yValue = _propDescriptor.GetValue(y);
            return CompareValues(xValue, yValue);
        }

        private int CompareValues(object xValue, object yValue)
        {
            int returnValue = 0;

            // Values that are not equal and not comparable are ordered by their string forms, and
            // values that are equal give 0.
            if (xValue is IComparable) //can ask xValue
            {
                returnValue = ((IComparable)xValue).CompareTo(yValue);
            }
            else if (yValue is IComparable) //can ask yValue
            {
                // Negated because the comparison is asked of yValue: if yValue.CompareTo(xValue)
                // returns 1, then x comes first, so -1 is returned.
                returnValue = -((IComparable)yValue).CompareTo(xValue);
            }
            else if (!Equals(xValue, yValue)) //not comparable, compare String representation
            {
                returnValue = Convert.ToString(xValue).CompareTo(Convert.ToString(yValue));
            }

            if (_sortDirection == ListSortDirection.Descending)
            {
                // Applied after every branch, so a descending sort reverses all three kinds of
                // comparison.
                returnValue *= -1;
            }

            return returnValue;
        }
    }
}
