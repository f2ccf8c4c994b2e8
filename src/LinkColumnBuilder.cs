/*
 * Builds a link-style grid column for one account field, adds it to a DataGridView, and subscribes
 * the base class's OnBindingComplete so the column can adjust its width once rows are bound.
 */
using System.Windows.Forms;
using System.Drawing;

/// <summary>
/// Hyperlink type column
/// </summary>
sealed class LinkColumnBuilder : GridColumnBase
{
	/// <summary>
	/// creates the column for a field
	/// </summary>
	/// <param name="field"></param>
	public LinkColumnBuilder( AccountField field ) : base( field )
	{
	}

	/// <summary>
	/// puts this column in the grid
	/// with attributes
	/// </summary>
	/// <param name="grid"></param>
	public override void Bind( DataGridView grid )
	{
		// create the data grid column
		DataGridViewLinkColumn columnDefinition = new DataGridViewLinkColumn();

		// set the state of the column
		columnDefinition.Visible = VisibleFlag;
		columnDefinition.HeaderText = TitleText;
		// The field's text serves as both the bound property name and the column name. It must
		// therefore match a property of the bound rows for the cells to fill, and the column can
		// be found by that name.
		columnDefinition.DataPropertyName = Field.ToString();
		columnDefinition.Name = Field.ToString();

		// appearance
		columnDefinition.ActiveLinkColor = Color.White;
        columnDefinition.LinkBehavior = LinkBehavior.SystemDefault;
        columnDefinition.LinkColor = Color.Blue;
		// With visited tracking on, clicked cells switch to VisitedLinkColor.
		columnDefinition.TrackVisitedState = true;
		columnDefinition.VisitedLinkColor = Color.YellowGreen;
		columnDefinition.SortMode = DataGridViewColumnSortMode.Automatic;
        columnDefinition.Width = GetWidth();

		// column attribute storage
		GridColumn = columnDefinition;

		// put this column in the grid
		grid.Columns.Add( columnDefinition );

		// event to set the column width when rows exist
		grid.DataBindingComplete 
			+= new DataGridViewBindingCompleteEventHandler( OnBindingComplete );
	}
}
