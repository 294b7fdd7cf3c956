/*
 * A Panel that stores its grid row and column, printed as "[row, column]".
 */
using System;
using System.Windows.Forms;

namespace MelteRio.Controls.Grid
{
	public class CellPanel : Panel
	{
		public int RowIndex {get;set;}
		public int ColumnIndex {get;set;}
		
		public override string ToString()
		{
			return String.Format("[{0}, {1}]", RowIndex, ColumnIndex);
		}
	}
	
}
