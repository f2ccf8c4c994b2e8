using System;
using System.Windows.Forms;

/// <summary>
/// simple message dialog
/// </summary>
public sealed class MessageForm : Form
{
	// designer components
	System.ComponentModel.IContainer components;
	Button cmdOk;
	Label lblError;

	// strings
	string _errorName = "Error";
	string _errorMessage = "Error!";

	/// <summary>
	/// default constructor
	/// </summary>
	public MessageForm()
	{
		InitializeComponent();
	}

	/// <summary>
	/// release any resources
	/// </summary>
	/// <param name="disposing"></param>
	protected override void Dispose( bool disposing )
	{
		if( disposing && ( components != null ) ) {
			components.Dispose(); }
		base.Dispose( disposing );
	}

	/// <summary>
	/// builds the controls of the form
	/// </summary>
	void InitializeComponent()
	{
		cmdOk = new Button();
		lblError = new Label();
		SuspendLayout();
		// 
		// cmdOk
		// 
		cmdOk.DialogResult = DialogResult.OK;
		cmdOk.Location = new System.Drawing.Point( 103, 46 );
		cmdOk.Name = StringResolver.ResolveString( 1318549449 );
		cmdOk.Size = new System.Drawing.Size( 75, 23 );
		cmdOk.TabIndex = 0;
		cmdOk.Text = StringResolver.ResolveString( 1318549496 );
		cmdOk.UseVisualStyleBackColor = true;
		// 
		// lblError
		// 
		lblError.AutoSize = true;
		lblError.Location = new System.Drawing.Point( 12, 20 );
		lblError.Name = StringResolver.ResolveString( 1318548243 );
		lblError.Size = new System.Drawing.Size( 28, 13 );
		lblError.TabIndex = 1;
		lblError.Text = StringResolver.ResolveString( 1318548227 );
		// 
		// MessageForm
		// 
		AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
		AutoScaleMode = AutoScaleMode.Font;
		AutoValidate = AutoValidate.EnablePreventFocusChange;
		ClientSize = new System.Drawing.Size( 279, 81 );
		Controls.Add( lblError );
		Controls.Add( cmdOk );
		FormBorderStyle = FormBorderStyle.FixedDialog;
		MaximizeBox = false;
		MinimizeBox = false;
		Name = StringResolver.ResolveString( 1318548238 );
		ShowIcon = false;
		ShowInTaskbar = false;
		StartPosition = FormStartPosition.CenterParent;
		Text = "Error";
		TopMost = true;
		Activated += new EventHandler( ErrorDialogActivated );
		ResumeLayout( false );
		PerformLayout();
	}

	/// <summary>
	/// sets the title
	/// </summary>
	/// <param name="errorName"></param>
	public void SetTitle( string errorName )
	{
		// sets title
		_errorName = errorName;
	}

	/// <summary>
	/// gets the title
	/// </summary>
	/// <returns></returns>
	public string GetTitle()
	{
		return _errorName;
	}

	/// <summary>
	/// sets the message
	/// </summary>
	/// <param name="errorMessage"></param>
	public void SetMessage( string errorMessage )
	{
		// sets message
		_errorMessage = errorMessage;
	}

	/// <summary>
	/// gets the message
	/// </summary>
	/// <returns></returns>
	public string GetMessage()
	{
		return _errorMessage;
	}

	/// <summary>
	/// The texts are applied on every activation, so SetTitle and SetMessage take effect as long as
	/// they are called before the form is shown.
	/// </summary>
	private void ErrorDialogActivated( Object sender, System.EventArgs e)
	{
		// apply string variables to objects
		Text = _errorName;
		lblError.Text = _errorMessage;

		// if the message is larger than form
		// resize the form and re-position control
		System.Drawing.Size newSize = lblError.Size;
		
		// The label auto-sizes to its text. The form only ever grows. For example, a 300-wide
		// label gives a width of 325 and puts the button at 325/2 - 75/2 = 125.
		if( newSize.Width > Size.Width )
		{
			// add a bit of room around the message
			Width = lblError.Size.Width + 25;
			
			// move the OK button to the center
			cmdOk.Left = Width / 2 - cmdOk.Width / 2;
		}
	}
}
