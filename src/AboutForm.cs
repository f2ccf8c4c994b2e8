/*
 * Shows a fixed-size dialog that serves as both the startup welcome screen and the about box, with
 * a banner image, two clickable labels, message texts and a trial indicator. InitializeComponent
 * builds the controls from resolved strings and wires the handlers. On Load, AboutForm_Load
 * replaces the default texts with ones read from an XML file named through the shared Settings2,
 * then shows either the licensed view or the trial state. SetContext must be called before the
 * form loads, because the Load handler and the options button both read context. The assembly
 * getters only read attributes of the running assembly and use no form state.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using System.Diagnostics;
using System.Xml;

/// <summary>
/// welcome and about dialog with license information
/// </summary>
sealed class AboutForm : Form
{
	// data shared between forms
	protected Settings2 context;

	// place the form in the bottom right corner when it loads
	public bool PositionBottomRightOnLoad;

	// designer components
	System.ComponentModel.IContainer components;
	PictureBox pictureBox;
	Button cmdOptions;
	Button cmdOk;
	Label lblTitle;
	Label lblLicense;
	Label lblCorporate;
	Label lblDescription;
	Label lblMessage;
	Label lblWarning;
	Label lblTrial;
	/// <summary>
	/// InitializeComponent gives this bar a range of 1 to 10. AboutForm_Load sets its value from
	/// the difference between the license date and the current date.
	/// </summary>
	ProgressBar progressTrial;

	// texts, replaced from the external file when it can be read
	string _expiredMsg = StringResolver.ResolveString( 1318546668 );
	/// <summary>
	/// _trialMsg1 and _trialMsg2 are joined around the current and license date numbers in
	/// AboutForm_Load, so they form one sentence only together.
	/// </summary>
	string _trialMsg1 = StringResolver.ResolveString( 1318546562 );
	string _trialMsg2 = StringResolver.ResolveString( 1318546616 );
	/// <summary>
	/// _messageTxt and _warningTxt start from the same resolved strings that InitializeComponent
	/// gives lblMessage and lblWarning, so those labels show the same text whether or not the
	/// external file is read.
	/// </summary>
	string _messageTxt = StringResolver.ResolveString( 1318546595 );
	string _warningTxt = StringResolver.ResolveString( 1318546502 );

    /// <summary>
    /// Default constructor
    /// </summary>
	public AboutForm()
	{
		InitializeComponent();
	}

	/// <summary>
	/// sets the shared data
	/// </summary>
	/// <param name="appData"></param>
	public void SetContext( Settings2 appData )
	{
		context = appData;
	}

	/// <summary>
	/// gets the name of the product
	/// </summary>
	/// <returns></returns>
	public string GetAssemblyTitle()
	{
		object[] attributes
			= Assembly.GetExecutingAssembly().GetCustomAttributes(
			typeof( AssemblyTitleAttribute ), false );

		// Only the first attribute is used. An empty Title counts as missing, and the result is
		// then the file name of the assembly's code base without its extension.
		if( attributes.Length > 0 )
		{
			AssemblyTitleAttribute titleAttribute
				= (AssemblyTitleAttribute)attributes[ 0 ];
			if( titleAttribute.Title != string.Empty )
			{
				return titleAttribute.Title;
			}
		}

		// if there is no attribute title get the filename of the app
		// without extension
		return System.IO.Path.GetFileNameWithoutExtension(
			Assembly.GetExecutingAssembly().CodeBase );
	}

	/// <summary>
	/// gets the version number
	/// </summary>
	/// <returns></returns>
	public string GetVersion()
	{
		return Assembly.GetExecutingAssembly().GetName().Version.ToString();
	}

	/// <summary>
	/// returns the product description
	/// </summary>
	/// <returns></returns>
	public string GetDescription()
	{
		object[] attributes
			= Assembly.GetExecutingAssembly().GetCustomAttributes(
			typeof( AssemblyDescriptionAttribute ), false );
		
		// Returns an empty string, never null, when the attribute is absent. GetProduct,
		// GetCopyright and GetCompany follow the same rule for their own attributes.
		if( attributes.Length == 0 )
		{
			return String.Empty;
		}
		return ( (AssemblyDescriptionAttribute)attributes[ 0 ] ).Description;
	}

	/// <summary>
	/// returns the product identity
	/// </summary>
	/// <returns></returns>
	public string GetProduct()
	{
		object[] attributes
			= Assembly.GetExecutingAssembly().GetCustomAttributes(
			typeof( AssemblyProductAttribute ), false );
		
		if( attributes.Length == 0 )
		{
			return String.Empty;
		}
		return ( (AssemblyProductAttribute)attributes[ 0 ] ).Product;
	}
	
	/// <summary>
	/// returns the product copyright
	/// </summary>
	/// <returns></returns>
	public string GetCopyright()
	{
		object[] attributes
			= Assembly.GetExecutingAssembly().GetCustomAttributes(
			typeof( AssemblyCopyrightAttribute ), false );
		
		if( attributes.Length == 0 )
		{
			return String.Empty;
		}
		return ( (AssemblyCopyrightAttribute)attributes[ 0 ] ).Copyright;
	}
	
	/// <summary>
	/// returns the product company
	/// </summary>
	/// <returns></returns>
	public string GetCompany()
	{
		object[] attributes
			= Assembly.GetExecutingAssembly().GetCustomAttributes(
			typeof( AssemblyCompanyAttribute ), false );
		
		if( attributes.Length == 0 )
		{
			return String.Empty;
		}
		return ( (AssemblyCompanyAttribute)attributes[0] ).Company;
	}

	/// <summary>
	/// show the options dialog
	/// </summary>
	void cmdOptions_Click( object sender, EventArgs e )
	{
		// The options dialog works on the same Settings2 object that this form and the other forms
		// share.
		OptionsDialog dialog = new OptionsDialog();
		dialog.SetSettings( context );
		dialog.ShowDialog( this );
		// A form shown with ShowDialog is not disposed when it closes, so it is released here
		// after the modal loop returns.
		dialog.Dispose();
	}

    /// <summary>
	/// set up the texts and license information
	/// </summary>
	void AboutForm_Load( object sender, EventArgs e )
	{
		// try to read external file to set text from
		try
		{
			// load XML file contents
   			XmlReader xmlReader 
	   			= XmlReader.Create( StringResolver.ResolveString( 1318549155 )
					+ context.GetLastDataFile() );
				
			// The reader only moves forward, and each ReadToFollowing advances to the next element
			// with that name, so the file must list these elements in this order.
			xmlReader.ReadToFollowing( StringResolver.ResolveString( 1318546437 ) );
			_expiredMsg = xmlReader.ReadString();
			xmlReader.ReadToFollowing( StringResolver.ResolveString( 1318546489 ) );
			_trialMsg1 = xmlReader.ReadString();
			xmlReader.ReadToFollowing( StringResolver.ResolveString( 1318546474 ) );
			_trialMsg2 = xmlReader.ReadString();
			xmlReader.ReadToFollowing( StringResolver.ResolveString( 1318546387 ) );
			_messageTxt = xmlReader.ReadString();
			xmlReader.ReadToFollowing( StringResolver.ResolveString( 1318546370 ) );
			_warningTxt = xmlReader.ReadString();
			xmlReader.ReadToFollowing( StringResolver.ResolveString( 1318546420 ) );
			// The options button text also comes from the file, although no field holds a default
			// for it.
			cmdOptions.Text = xmlReader.ReadString();

			// close data
			xmlReader.Close();
		}
		// no error checking needed because the texts are non-essential
		catch
		{
		}

		// If reading fails partway, the fields read before the failure keep the file text and the
		// rest keep their defaults, so the labels always get some text.
		lblMessage.Text = _messageTxt;
		lblWarning.Text = _warningTxt;

		// In the licensed branch, the warning text set just above is replaced by the window title
		// from the shared settings.
		if( Placeholder.IsLicensed() )
		{
			// hide trial progress bar and time information
			progressTrial.Visible = false;
			cmdOptions.Visible = false;
			lblTrial.Visible = false;
			lblWarning.Text = context.GetWindowTitle();
		}
		else
		{
			int licenseDate = Placeholder.LicenseDate();
			int currentDate = Placeholder.CurrentDate();

			// Only a negative difference shows the expired text. For example, license 12 and
			// current 12 gives 0 and still shows the trial text here, while Program.LicenseExpired
			// treats 0 as expired.
			if( licenseDate - currentDate < 0 )
			{
				lblTrial.Text = _expiredMsg;
			}
			else
			{
				lblTrial.Text = _trialMsg1 + currentDate.ToString()
					+ _trialMsg2 + licenseDate.ToString();
				try
				{
					// The bar accepts only values from 1 to 10, and anything outside that range
					// throws. For example, license 30 and current 5 gives 25, and a difference of
					// 0 is below the minimum; both cases end up showing 1.
					progressTrial.Value = licenseDate - currentDate;
				}
				catch
				{
					progressTrial.Value = 1;
				}
			}
		}

		// place this screen in bottom right of screen
		if( PositionBottomRightOnLoad )
		{
			// Program.ShowWelcome sets this flag for the startup case. Otherwise the dialog keeps
			// its CenterParent start position.
			WindowPositioner.PositionBottomRight( this );
		}
	}
	
	/// <summary>
	/// show legal license agreement
	/// </summary>
	void lblLicense_Click( object sender, EventArgs e )
	{
		// Process.Start hands the resolved target to its associated program. lblCorporate_Click
		// does the same with its own resolved target.
		Process.Start( StringResolver.ResolveString( 1318546535 ) );
	}

	/// <summary>
	/// show corporate site
	/// </summary>
	void lblCorporate_Click( object sender, EventArgs e )
	{
		Process.Start( StringResolver.ResolveString( 1318546410 ) );
	}

	/// <summary>
    /// OK selected so pass this on
	/// </summary>
	void cmdOk_Click( object sender, EventArgs e )
	{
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
		System.ComponentModel.ComponentResourceManager resources
			= new System.ComponentModel.ComponentResourceManager( typeof( AboutForm ) );
		cmdOptions = new Button();
		lblTitle = new Label();
		lblLicense = new Label();
		lblCorporate = new Label();
		lblDescription = new Label();
		lblMessage = new Label();
		lblWarning = new Label();
		lblTrial = new Label();
		progressTrial = new ProgressBar();
		cmdOk = new Button();
		pictureBox = new PictureBox();
		( (System.ComponentModel.ISupportInitialize)pictureBox ).BeginInit();
		SuspendLayout();
		// 
		// cmdOptions
		// 
		cmdOptions.Location = new System.Drawing.Point( 233, 166 );
		cmdOptions.Name = StringResolver.ResolveString( 1318546357 );
		cmdOptions.Size = new System.Drawing.Size( 80, 23 );
		cmdOptions.TabIndex = 26;
		cmdOptions.Text = StringResolver.ResolveString( 1318546346 );
		cmdOptions.UseVisualStyleBackColor = true;
		cmdOptions.Click += new EventHandler( cmdOptions_Click );
		// 
		// lblTitle
		// 
		lblTitle.AutoSize = true;
		lblTitle.BackColor = System.Drawing.SystemColors.Window;
		lblTitle.Location = new System.Drawing.Point( 208, 9 );
		lblTitle.Name = StringResolver.ResolveString( 1318548765 );
		lblTitle.Size = new System.Drawing.Size( 103, 13 );
		lblTitle.TabIndex = 32;
		lblTitle.Text = StringResolver.ResolveString( 1318543609 );
		// 
		// lblLicense
		// 
		lblLicense.AutoSize = true;
		lblLicense.BackColor = System.Drawing.SystemColors.Window;
		lblLicense.Cursor = Cursors.Hand;
		lblLicense.Font = new System.Drawing.Font( StringResolver.ResolveString( 1318549866 ), 8.25F,
			System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, 204 );
		lblLicense.ForeColor = System.Drawing.SystemColors.Highlight;
		lblLicense.Location = new System.Drawing.Point( 209, 27 );
		lblLicense.Name = StringResolver.ResolveString( 1318548673 );
		lblLicense.Size = new System.Drawing.Size( 92, 13 );
		lblLicense.TabIndex = 33;
		lblLicense.Text = StringResolver.ResolveString( 1318546265 );
		lblLicense.Click += new EventHandler( lblLicense_Click );
		// 
		// lblCorporate
		// 
		lblCorporate.AutoSize = true;
		lblCorporate.BackColor = System.Drawing.SystemColors.Window;
		lblCorporate.Cursor = Cursors.Hand;
		lblCorporate.Font = new System.Drawing.Font( StringResolver.ResolveString( 1318549866 ), 8.25F,
			System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, 204 );
		lblCorporate.ForeColor = System.Drawing.SystemColors.Highlight;
		lblCorporate.Location = new System.Drawing.Point( 209, 46 );
		lblCorporate.Name = StringResolver.ResolveString( 1318550526 );
		lblCorporate.Size = new System.Drawing.Size( 77, 13 );
		lblCorporate.TabIndex = 34;
		lblCorporate.Text = StringResolver.ResolveString( 1318546288 );
		lblCorporate.Click += new EventHandler( lblCorporate_Click );
		// 
		// lblDescription
		// 
		lblDescription.AutoSize = true;
		lblDescription.BackColor = System.Drawing.SystemColors.Window;
		lblDescription.Location = new System.Drawing.Point( 209, 66 );
		lblDescription.Name = StringResolver.ResolveString( 1318546277 );
		lblDescription.Size = new System.Drawing.Size( 161, 13 );
		lblDescription.TabIndex = 35;
		lblDescription.Text = StringResolver.ResolveString( 1318546194 );
		// 
		// lblMessage
		// 
		lblMessage.AutoSize = true;
		lblMessage.BackColor = System.Drawing.SystemColors.Window;
		lblMessage.Location = new System.Drawing.Point( 210, 83 );
		lblMessage.Name = StringResolver.ResolveString( 1318546229 );
		lblMessage.Size = new System.Drawing.Size( 135, 13 );
		lblMessage.TabIndex = 36;
		lblMessage.Text = StringResolver.ResolveString( 1318546595 );
		// 
		// lblWarning
		// 
		lblWarning.AutoSize = true;
		lblWarning.BackColor = System.Drawing.SystemColors.Window;
		lblWarning.ForeColor = System.Drawing.Color.Red;
		lblWarning.Location = new System.Drawing.Point( 211, 102 );
		lblWarning.Name = StringResolver.ResolveString( 1318546210 );
		lblWarning.Size = new System.Drawing.Size( 178, 13 );
		lblWarning.TabIndex = 37;
		lblWarning.Text = StringResolver.ResolveString( 1318546502 );
		// 
		// lblTrial
		// 
		lblTrial.AutoSize = true;
		lblTrial.BackColor = System.Drawing.SystemColors.Window;
		lblTrial.ForeColor = System.Drawing.Color.Red;
		lblTrial.Location = new System.Drawing.Point( 211, 118 );
		lblTrial.Name = StringResolver.ResolveString( 1318546223 );
		lblTrial.Size = new System.Drawing.Size( 71, 13 );
		lblTrial.TabIndex = 38;
		lblTrial.Text = StringResolver.ResolveString( 1318546668 );
		// 
		// progressTrial
		// 
		progressTrial.Location = new System.Drawing.Point( 213, 140 );
		progressTrial.Maximum = 10;
		progressTrial.Minimum = 1;
		progressTrial.Name = StringResolver.ResolveString( 1318546140 );
		progressTrial.Size = new System.Drawing.Size( 180, 19 );
		progressTrial.TabIndex = 39;
		progressTrial.Value = 1;
		// 
		// cmdOk
		// 
		cmdOk.DialogResult = DialogResult.OK;
		cmdOk.Image = Resources2.BitmapResource11();
		cmdOk.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
		cmdOk.Location = new System.Drawing.Point( 319, 166 );
		cmdOk.Name = StringResolver.ResolveString( 1318549449 );
		cmdOk.Size = new System.Drawing.Size( 75, 23 );
		cmdOk.TabIndex = 31;
		cmdOk.Text = StringResolver.ResolveString( 1318549496 );
		cmdOk.UseVisualStyleBackColor = true;
		cmdOk.Click += new EventHandler( cmdOk_Click );
		// 
		// pictureBox
		// 
		pictureBox.ErrorImage = null;
		pictureBox.Image = Resources2.BitmapResource01();
		pictureBox.Location = new System.Drawing.Point( 1, 1 );
		pictureBox.Name = StringResolver.ResolveString( 1318548617 );
		pictureBox.Size = new System.Drawing.Size( 402, 201 );
		pictureBox.TabIndex = 1;
		pictureBox.TabStop = false;
		// 
		// AboutForm
		// 
		AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
		AutoScaleMode = AutoScaleMode.Font;
		ClientSize = new System.Drawing.Size( 404, 203 );
		Controls.Add( progressTrial );
		Controls.Add( lblTrial );
		Controls.Add( lblWarning );
		Controls.Add( lblMessage );
		Controls.Add( lblDescription );
		Controls.Add( lblCorporate );
		Controls.Add( lblLicense );
		Controls.Add( lblTitle );
		Controls.Add( cmdOk );
		Controls.Add( cmdOptions );
		Controls.Add( pictureBox );
		FormBorderStyle = FormBorderStyle.FixedDialog;
		Icon = (System.Drawing.Icon)resources.GetObject( StringResolver.ResolveString( 1318548667 ) );
		MaximizeBox = false;
		MinimizeBox = false;
		Name = StringResolver.ResolveString( 1318546163 );
		Padding = new Padding( 9 );
		StartPosition = FormStartPosition.CenterParent;
		Text = StringResolver.ResolveString( 1318543609 );
		Load += new EventHandler( AboutForm_Load );
		( (System.ComponentModel.ISupportInitialize)pictureBox ).EndInit();
		ResumeLayout( false );
		PerformLayout();
	}
}
