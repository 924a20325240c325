/*
 * Contract for controls that edit a column's type-specific options: load them from a Column, write
 * them back, validate input.
 */
using System.Windows.Forms;

using TrueLastLogon.ActiveDirectory.Columns;

namespace TrueLastLogon.Controls.ColumnTypeOptions
{
    internal interface IColumnTypeOptionsControl
    {
        void LoadColumnTypeOptions(Column column);
        void SetColumnTypeOptions(Column column);
        bool ValidateControls();
    }
}
