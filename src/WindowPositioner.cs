using System.Windows.Forms;

/// <summary>
/// sets the location of the form
/// </summary>
sealed class WindowPositioner
{
	/// <summary>
	/// constructor for setting the forms location
	/// </summary>
	public WindowPositioner()
	{
	}

	public static void PositionBottomRight( Form me )
	{
		// The form's outer edges are aligned with the primary screen's working area, which
		// excludes the taskbar.
		me.Location = new System.Drawing.Point( 
			Screen.PrimaryScreen.WorkingArea.Right - me.Width,
			Screen.PrimaryScreen.WorkingArea.Bottom - me.Height );
	}
}
