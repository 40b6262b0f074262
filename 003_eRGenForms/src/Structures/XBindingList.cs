/*
 * A BindingList that can search and sort its items by one property. ApplySortCore saves the
 * property and direction, sorts the underlying list in place with SortComparer, and raises a Reset
 * event so bound controls redraw the whole list. The saved fields are returned by the sort-state
 * properties that BindingList reads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace eRGenForms.Structures
{
    //Created in order to sort a BindingList
    [Obsolete("Usar valsaVia.BindingListRE en su lugar")]
    public class XBindingList<T> : BindingList<T>
    {
        private bool _isSorted;
        private ListSortDirection _sortDirection;
        private PropertyDescriptor _sortProperty;

        protected override bool SupportsSearchingCore
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Matches by string form, so a key of 5 finds a value of "5". Null values are skipped, and
        /// the index of the first match is returned, or -1 if nothing matches.
        /// </summary>
        protected override int FindCore(PropertyDescriptor prop, object key)
        {
            foreach (T item in this)
            {
                object value = prop.GetValue(item);
                if (value != null && value.ToString().Equals(key.ToString()))
                {
                    return IndexOf(item);
                }
            }

            return -1;
        }

        protected override bool SupportsSortingCore
        {
            get
            {

                return true;
            }
        }

        protected override bool IsSortedCore
        {
            get
            {
                return _isSorted;
            }
        }

        protected override ListSortDirection SortDirectionCore
        {
            get
            {
                return _sortDirection;
            }
        }

        protected override PropertyDescriptor SortPropertyCore
        {
            get
            {
                return _sortProperty;
            }
        }

        protected override void ApplySortCore(PropertyDescriptor prop, ListSortDirection direction)
        {
            _sortProperty = prop;
            _sortDirection = direction;

            // With an empty list the property and direction are still saved, but _isSorted keeps
            // its previous value and no event is raised.
            if (Count == 0)
                return;

            SortComparer<T> comparer = new SortComparer<T>(prop, direction);
            ((List<T>)Items).Sort(comparer);
            _isSorted = true;

            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }
        //Created in order to sort a BindingList
        ///<remarks> Usar valsaVia.BindingListRE en su lugar</remarks>
        public XBindingList() : base() { }
    }
}
