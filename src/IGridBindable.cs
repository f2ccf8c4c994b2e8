/*
 * Columns that add themselves to a table schema and a grid.
 */
using System.Data;
using System.Windows.Forms;

internal interface IGridBindable {
  void Bind(DataColumnCollection columns);

  void Bind(DataGridView grid);
  
}
