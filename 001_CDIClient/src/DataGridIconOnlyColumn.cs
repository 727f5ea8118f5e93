/*
 * Defines a DataGrid column style that draws an image in each cell instead of text. A delegate
 * supplied by the caller maps each row number to an index in the given ImageList.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace CDIClient
{
	public class DataGridIconOnlyColumn : DataGridTextBoxColumn
	{
		private ImageList icons;
		private delegateGetIconIndexForRow getIconIndex;


        public DataGridIconOnlyColumn(ImageList Icons, delegateGetIconIndexForRow getIconIndex)
        {
            icons = Icons;
            this.getIconIndex = getIconIndex;
        }



		protected override void Edit(CurrencyManager source,
			int rowNum, Rectangle bounds, bool readOnly,
			string instantText, bool cellIsVisible)
		{
            // When the column is mapped to "Icon", editing is suppressed. Any other mapping edits
            // as a normal text box column.
            if (this.MappingName == "Icon")
            {
                return;
            }
            else
            {
                base.Edit(source, rowNum, bounds, readOnly, instantText, cellIsVisible);
            }
		}


        // To be able to draw in a DataGridTextBoxColumn Cell, you have
        // to override both the Edit and Paint methods.
        protected override void Paint(Graphics g, Rectangle bounds,
            CurrencyManager source, int rowNum, 
            Brush backBrush, Brush foreBrush, bool alignToRight)
        {
            
            // The delegate's result indexes icons.Images directly, so it must return a valid index
            // for that ImageList on every painted row.
            int iIndex = getIconIndex(rowNum);
            
            // Clearing the cell with the background brush first keeps text or images from earlier
            // paints from showing around the image.
            g.FillRectangle(backBrush, bounds);

            g.DrawImage(icons.Images[iIndex], bounds);
        }

       
	}
}
