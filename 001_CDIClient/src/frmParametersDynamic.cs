/*
 * Builds a dialog that collects the values for one report's parameters. The constructor hands the
 * parameter list to BuildFormControls, which stacks a caption and one input control per parameter
 * down the form and records each input control, in list order, in parameterDataEntryControls. It
 * then sizes the form around OK and Cancel buttons. Callers read the entered values back through
 * ParameterDataEntryControls. OK checks every date picker before setting DialogResult, and some
 * radio handlers, attached only for certain report names, enable or disable other controls by
 * matching their Text.
 */
namespace CDIClient
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
    using VELLETRA.CDIMonitorObjects;

	/// <summary>
	/// Parameters form.
	/// </summary>
    public class frmParametersDynamic : ChildFormBase
    {
        #region Private Fields

        private System.ComponentModel.Container components;
	
		private string reportName;
	
		/// <summary>
		/// BuildFormControls adds exactly one control per parameter, in the order of
		/// parametersList. For Boolean and RadioButton parameters the entry is the CheckBox or
		/// GroupBox itself, so readers must check each entry's type.
		/// </summary>
		private ArrayList parameterDataEntryControls = new ArrayList();
		
		private ArrayList parametersList;

        #endregion

        #region Private Controls

        private System.Windows.Forms.Label label1;
		
		/// <summary>
		/// Created at field initialization so textBox_LostFocus can restore it as AcceptButton
		/// whenever a Text box loses focus.
		/// </summary>
		private System.Windows.Forms.Button ok = new Button();

        #endregion

        #region Constructors
		/// <summary>
		/// InitializeComponent must run first: it places the title label at the top, and the
		/// generated controls start just below it. The designer's window title is then replaced by
		/// the report name.
		/// </summary>
		public frmParametersDynamic( string reportName, ArrayList parametersList )
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.reportName = reportName;
			this.parametersList = parametersList;
			this.Text = this.reportName;
			
			this.BuildFormControls( this.parametersList );
		}
		#endregion Constructors
		
        #region Private Methods
		private void BuildFormControls( ArrayList parametersList )
		{
			// topScreenOffset acts as a layout cursor that starts below the title label, which
			// spans y 8 to 31. For a String parameter first, the caption goes at y=33 and the box
			// at 53, and the next parameter starts at 93.
			int topScreenOffset = 33;
			int leftScreenOffset = 16;
			int controlWidth = 288;
			const int controlSpacing = 20;
		
			TextBox textBox = new TextBox();
			
			// Every entry is cast to ReportParameter, so a list holding anything else throws an
			// InvalidCastException.
			foreach( ReportParameter parm in parametersList )
			{
				Label lRefreshParameterName = new Label();
				bool invalidDataType = false;
				
				// DataType is compared case-sensitively against fixed strings. Any other value
				// falls to default and throws once the cursor step at the bottom of the loop has
				// run.
				switch ( parm.DataType )
				{
					case "DateTime":
					case "DateMonthYear":
						lRefreshParameterName.Text = parm.Name;
						lRefreshParameterName.Width = controlWidth;
						lRefreshParameterName.Height = controlSpacing;
						lRefreshParameterName.Location = new Point( leftScreenOffset, topScreenOffset );
						this.Controls.Add( lRefreshParameterName );
			
						topScreenOffset += 20;
						
						DateTimePicker dataEntryDate = new DateTimePicker();
						dataEntryDate.Text = "";
						dataEntryDate.Width = controlWidth;
						dataEntryDate.Format = DateTimePickerFormat.Short;
						
						dataEntryDate.Location = new Point( leftScreenOffset, topScreenOffset );
						this.Controls.Add( dataEntryDate );
			
						parameterDataEntryControls.Add( dataEntryDate ); 
						
						// DateMonthYear only changes how the picker displays its date, as month
						// and four-digit year; its Value is still a full DateTime.
						if( parm.DataType == "DateMonthYear" )
						{
							dataEntryDate.Format = DateTimePickerFormat.Custom;
							dataEntryDate.CustomFormat = "M-yyyy";
						}
						break;
					
					case "String":
					case "Double":
					case "Decimal":
					case "Integer":
						lRefreshParameterName.Text = parm.Name;
						lRefreshParameterName.Width = controlWidth;
						lRefreshParameterName.Height = controlSpacing;
						lRefreshParameterName.Location = new Point( leftScreenOffset, topScreenOffset );
						this.Controls.Add( lRefreshParameterName );
			
						textBox = new TextBox();
						textBox.Text = "";
						textBox.Width = controlWidth;
						topScreenOffset += 20;
						textBox.Location = new Point( leftScreenOffset, topScreenOffset );
						this.Controls.Add( textBox );
			
						parameterDataEntryControls.Add( textBox );

						break;
					
					case "Text":
						lRefreshParameterName.Text = parm.Name;
						lRefreshParameterName.Width = controlWidth;
						lRefreshParameterName.Height = controlSpacing;
						lRefreshParameterName.Location = new Point( leftScreenOffset, topScreenOffset );
						this.Controls.Add( lRefreshParameterName );
			
						textBox = new TextBox();
						textBox.Text = "";
						textBox.Width = controlWidth;
						// The Text box is 80 high, multiline and capped at 250 characters. Its
						// focus handlers clear AcceptButton so that Enter inserts a newline
						// instead of pressing OK.
						textBox.Height = controlSpacing*4;
						textBox.Multiline = true;
						textBox.ScrollBars = ScrollBars.Vertical;
						textBox.MaxLength = 250;
						textBox.WordWrap = true;
						topScreenOffset += 20;
						textBox.Location = new Point( leftScreenOffset, topScreenOffset );
						this.Controls.Add( textBox );
			
						parameterDataEntryControls.Add( textBox );
	
						textBox.GotFocus += new System.EventHandler( this.textBox_GotFocus );
						textBox.LostFocus += new System.EventHandler( this.textBox_LostFocus );

						break;

					// A checkbox shows the parameter name as its own caption, so no separate label
					// is added and the cursor does not move here.
					case "Boolean":
						CheckBox checkBox = new CheckBox();
						checkBox.Text = parm.Name;
						checkBox.Width = controlWidth;
						checkBox.Checked = false;
						checkBox.Location = new Point( leftScreenOffset, topScreenOffset );
						// For the two response-rate reports, the Show Detail box starts disabled.
						// Later checked-state changes in their "Query Response By:" group can
						// enable it again through radioButtonResponseRate_CheckedChanged.
						if( this.reportName == "Concurrent Query Response Rate" ||
							this.reportName == "Retrospective Query Response Rate" )
						{
							if( parm.Name == "Show Detail" )
							{
								checkBox.Enabled = false;
							}
						}
						this.Controls.Add( checkBox );
						
						parameterDataEntryControls.Add( checkBox );

						break;
					
					case "RadioButton":
						GroupBox groupBox = new GroupBox();
						groupBox.Text = parm.Name;
						groupBox.Width = controlWidth;
						// With 3 options, the box is 3*20+15 = 75 high. The cursor moves 3*18 = 54
						// here and 40 more at the bottom of the loop, 94 in all.
						groupBox.Height = parm.ParameterOptions.Count * controlSpacing +15;
							
						groupBox.Location = new Point( leftScreenOffset, topScreenOffset );
						this.Controls.Add( groupBox );
						topScreenOffset += parm.ParameterOptions.Count * 18;
	
						int innerControlOffset = 12;
						
						foreach( ReportParameterOption parmOption in parm.ParameterOptions )
						{
							// Add a radio button for each option
							RadioButton radioButton = new RadioButton();
							radioButton.Text = parmOption.Name;
							// This position is relative to the group box, so x is 16 inside it and
							// the buttons go down from y=12 in steps of 20.
							radioButton.Location = new Point( leftScreenOffset, innerControlOffset );
							radioButton.Width = controlWidth - controlSpacing;
							radioButton.Height = 20;
							
							// Special!
							if ((this.reportName == "Concurrent Query Value") && 
								(parm.Name == "Query Value By:") )
							{
								radioButton.CheckedChanged += new System.EventHandler( this.radioButton_CheckedChanged );
							}
							if( this.reportName == "DRG Analysis" && parm.Name == "DRG:" )
							{
								radioButton.CheckedChanged += new System.EventHandler( this.radioButtonDRG_CheckedChanged );
							}
							if( this.reportName == "Concurrent Query Response Rate" ||
								this.reportName == "Retrospective Query Response Rate" )
							{
								if( parm.Name == "Query Response By:" )
								{
									radioButton.CheckedChanged += new System.EventHandler( this.radioButtonResponseRate_CheckedChanged );
								}
							}
							
							groupBox.Controls.Add( radioButton );
	
							innerControlOffset += 20;
						}

						// Checking the first option gives the group a default. Because the
						// handlers are already attached, this raises CheckedChanged, but it can
						// only affect controls already on the form, which are those of earlier
						// parameters.
						if( groupBox.Controls.Count > 0 )
						{
							((RadioButton)groupBox.Controls[0]).Checked = true;
						}
						parameterDataEntryControls.Add( groupBox );

						break;
					
					case "ComboBox":
						lRefreshParameterName.Text = parm.Name;
						lRefreshParameterName.Width = controlWidth;
						lRefreshParameterName.Height = controlSpacing;
						lRefreshParameterName.Location = new Point( leftScreenOffset, topScreenOffset );
						this.Controls.Add( lRefreshParameterName );
			
						ComboBox comboBox= new ComboBox();
						// Binding to the option list with DisplayMember "Name" shows each option's
						// Name. SelectedItem is the option object itself.
						comboBox.DataSource = parm.ParameterOptions;
						comboBox.DisplayMember = "Name";
						comboBox.Width = controlWidth;
						topScreenOffset += 20;
						comboBox.Location = new Point( leftScreenOffset, topScreenOffset );
						this.Controls.Add( comboBox );
			
						parameterDataEntryControls.Add( comboBox );

						break;

					default:
						invalidDataType = true;
						break;
				}

				// This step at the bottom of the loop leaves room for the control just placed: 100
				// pixels for the tall Text box and 40 for every other kind.
				if( parm.DataType == "Text" )
				{
					topScreenOffset += controlSpacing * 5;
				}
				else
				{
					topScreenOffset += 40;
				}
				
				if ( invalidDataType )
				{
					// The exception leaves the constructor, so the form is never returned to the
					// caller.
					throw new Exception( "An invalid data type has been entered in Reports.config.  "
						+ "Please correct the file and run the report again." );
				}
			}
			
			this.ok.Text = "OK";
			// Both buttons sit at the final cursor position. The form height adds 70 below it to
			// make room for the buttons and the window frame.
			this.ok.Location = new Point( 80, topScreenOffset );
			this.ok.Click += new System.EventHandler( this.ok_Click );
			this.Controls.Add( ok );
			
			// Enter clicks OK. The Text boxes' focus handlers toggle this property while one of
			// them has focus.
			this.AcceptButton = ok;

			//Cancel Button
			Button cancel = new Button();
			cancel.Text = "Cancel";
			cancel.Location = new Point( 168, topScreenOffset );
			cancel.Click += new System.EventHandler( this.cancel_Click );
			
			this.Controls.Add( cancel );
			this.Size = new Size( 330, topScreenOffset + 70 );
		}
			
		private void textBox_LostFocus( object sender, System.EventArgs e ) //OK; let Enter key close form
		{
			this.AcceptButton = this.ok;
		}
		
		private void textBox_GotFocus( object sender, System.EventArgs e ) //multiline textbox
		{
			this.AcceptButton = null; //Enter key can create newline
		}

        #endregion private methods
		
        #region Public Accessors
		public ArrayList ParameterDataEntryControls
		{
			get
			{
				return this.parameterDataEntryControls;
			}
		}
        #endregion Public Accessors

        #region Event Handlers
		private void ok_Click(object sender, System.EventArgs e)
		{
			foreach (Control c in this.parameterDataEntryControls) //iterate on generic controls
			{
				// The exact-type check matches only DateTimePicker itself and not subclasses.
				// Every picker must fall between 1/1/1900 and one year from now.
				if (c.GetType() == typeof(System.Windows.Forms.DateTimePicker) ) //date input
				{
					DateTimePicker d = (DateTimePicker) c;
					if (d.Value < new DateTime(1900, 1, 1) ||
						d.Value > DateTime.Now.AddYears(1))
					{
						MessageBox.Show("Please enter valid dates greater than 1/1/1900 and less than " + DateTime.Now.AddYears(1).ToShortDateString() + ".",
							"CDI Monitor", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						// Returning without setting DialogResult leaves the form open so the user
						// can correct the date.
						return;
					}
				}
			}

			this.DialogResult = DialogResult.OK;
		}

		private void cancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// This handler runs on every checked-state change, including when a button is unchecked.
		/// It decides only from the sender's Text, and it searches only the form's direct children
		/// for the "Frequency" caption.
		/// </summary>
		private void radioButton_CheckedChanged(object sender, System.EventArgs e)
		{
			bool timePeriodSelected = false;
			if (((RadioButton)sender).Text == "Time Period")
			{
				timePeriodSelected = true;
			}

			foreach (Control c in this.Controls)
			{
				if(c.Text == "Frequency") //label.Text
				{
					c.Enabled = timePeriodSelected;
				}
			}
		}

		/// <summary>
		/// Show Detail is disabled when the sender is the "Summary" option and enabled for any
		/// other option. Only direct children of the form are matched by Text.
		/// </summary>
		private void radioButtonDRG_CheckedChanged(object sender, System.EventArgs e)
		{
			bool summarySelected = true;
			if (((RadioButton)sender).Text == "Summary")
			{
				summarySelected = false;
			}

			foreach (Control c in this.Controls)
			{
				if(c.Text == "Show Detail") //checkBox.Text
				{
					c.Enabled = summarySelected;
				}
			}
		}

		/// <summary>
		/// Same pattern as the DRG handler, except that the "Physician" option disables Show
		/// Detail.
		/// </summary>
		private void radioButtonResponseRate_CheckedChanged(object sender, System.EventArgs e)
		{
			bool summarySelected = true;
			if (((RadioButton)sender).Text == "Physician")
			{
				summarySelected = false;
			}
			foreach (Control c in this.Controls)
			{
				if (c.Text == "Show Detail") //checkBox.Text
				{
					c.Enabled = summarySelected;
				}
			}
		}

		#endregion Event Handlers

        #region Windows Generated Code
        /// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Only the designer container is disposed here. The controls added at run time are
			// children of the form and are released by base.Dispose.
			if (disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
			
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmParametersDynamic));
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Arial", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(16, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(288, 23);
			this.label1.TabIndex = 0;
			this.label1.Text = "Report Parameters";
			// 
			// frmParametersDynamic
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(320, 126);
			this.Controls.Add(this.label1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmParametersDynamic";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Report Parameters";
			this.ResumeLayout(false);
		}
	#endregion
	}
}
