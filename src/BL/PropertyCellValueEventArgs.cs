/*
 * Event data pairing a reflected property with a cell value and its row index; the get-only
 * properties can be set only in the constructor.
 */
using System.Reflection;
using System;

namespace MelteRio.BL
{
    public class PropertyCellValueEventArgs : EventArgs
    {
        public PropertyCellValueEventArgs(PropertyInfo propertyInfo, object value, int rowIndex) {
            this.PropertyInfo = propertyInfo;
            this.Value = value;
            this.RowIndex = rowIndex;
        }

        public PropertyInfo PropertyInfo { get; }

        public object Value { get; }

        public int RowIndex { get; }
    }
}
