using System;
using System.Drawing;
using System.Windows.Forms;

namespace VELLETRA.Windows.Forms
{
	/// <summary>
	/// Grid column that edits its cell with a drop-down list. The caller fills the list through
	/// ColumnComboBox (Items, or DataSource with DisplayMember); the shown text of the chosen
	/// item is written into the bound string property, and the callback is told the row and the
	/// new value.
	/// </summary>
	public class DataGridComboBoxColumn : DataGridTextBoxColumn
	{
		private ComboBox columnComboBox;
		private ComboValueChanged comboValueChanged;
		private CurrencyManager editSource;
		private int editRow;

		public DataGridComboBoxColumn(ComboValueChanged comboValueChanged)
		{
			this.comboValueChanged = comboValueChanged;

			columnComboBox = new ComboBox();
			columnComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			columnComboBox.Visible = false;
			columnComboBox.BindingContext = new BindingContext();	// Mono fills a DataSource list only for a box that has one when the source is set
			columnComboBox.SelectionChangeCommitted += new EventHandler(columnComboBox_SelectionChangeCommitted);
		}

		/// <summary>
		/// The drop-down list shown over the cell being edited.
		/// </summary>
		public ComboBox ColumnComboBox
		{
			get { return columnComboBox; }
		}

		protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly,
			string instantText, bool cellIsVisible)
		{
			// A read-only cell keeps its painted text; no editor is shown.
			if (readOnly || this.ReadOnly || !cellIsVisible)
			{
				return;
			}

			editSource = source;
			editRow = rowNum;

			columnComboBox.Parent = this.DataGridTableStyle.DataGrid;
			columnComboBox.Bounds = new Rectangle(bounds.X, bounds.Y, bounds.Width, columnComboBox.Height);
			// The list opens on the cell's current value; a value not in the list selects nothing.
			columnComboBox.SelectedIndex = columnComboBox.FindStringExact(Convert.ToString(GetColumnValueAtRow(source, rowNum)));
			columnComboBox.Visible = true;
			columnComboBox.BringToFront();
			columnComboBox.Focus();
		}

		/// <summary>
		/// The value was already written when the user picked it, so a commit only hides the list.
		/// </summary>
		protected override bool Commit(CurrencyManager dataSource, int rowNum)
		{
			HideComboBox();
			return true;
		}

		protected override void Abort(int rowNum)
		{
			HideComboBox();
		}

		protected override void ConcedeFocus()
		{
			HideComboBox();
			base.ConcedeFocus();
		}

		private void HideComboBox()
		{
			if (columnComboBox.Visible)
			{
				columnComboBox.Visible = false;
				this.DataGridTableStyle.DataGrid.Invalidate();
			}
		}

		/// <summary>
		/// Writes the pick at once, so a save started from the toolbar (which takes no focus) sees it.
		/// </summary>
		private void columnComboBox_SelectionChangeCommitted(object sender, EventArgs e)
		{
			string newValue = columnComboBox.GetItemText(columnComboBox.SelectedItem);

			ColumnStartedEditing(columnComboBox);
			SetColumnValueAtRow(editSource, editRow, newValue);
			comboValueChanged(editRow, newValue);
		}
	}
}
