/*
 * Holds the caption and width of a grid column for printing, built from a grid's column
 * collection.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraGrid.Columns;

namespace qualeRex.Classes
{
    public class PrintGridColumn
    {
        #region Fields

        private string _header = string.Empty;
        private int _width;

        #endregion

        #region Properties

        public string Header
        {
            get { return this._header; }
            set { this._header = value; }
        }

        public int Width
        {
            get { return this._width; }
            set { this._width = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Copies the caption and width of each visible column that has a non-empty caption, in
        /// collection order. Hidden or uncaptioned columns are dropped, which is the same filter
        /// PrintGrid uses when it builds its header line.
        /// </summary>
        public static List<PrintGridColumn> LoadFromColumnCollection(GridColumnCollection Collection)
        {
            List<PrintGridColumn> result = new List<PrintGridColumn>();

            foreach (GridColumn column in Collection)
            {
                if (column.Visible
                    && !String.IsNullOrEmpty(column.Caption))
                {
                    PrintGridColumn item = new PrintGridColumn();

                    item.Header = column.Caption;
                    item.Width = column.Width;
                    result.Add(item);
                }
            }

            return result;
        }

        #endregion
    }
}
