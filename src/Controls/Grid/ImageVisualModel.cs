/*
 * A SourceGrid2 cell look that uses one border colour for normal, focused and selected cells, and
 * reports its required height with four extra pixels.
 */
using System.Drawing;
using System.Windows.Forms;
using SourceGrid2;
using SourceGrid2.VisualModels;

namespace MelteRio.Controls.Grid
{
	public class ImageVisualModel : Common
	{
		public ImageVisualModel(Color borderColor)
		{
			this.Border = this.FocusBorder = this.SelectionBorder = new RectangleBorder(new Border(borderColor, 1),new Border(borderColor, 1));
		}
		
		public override SizeF GetRequiredSize(Graphics p_Graphics, SourceGrid2.Cells.ICellVirtual p_Cell, SourceGrid2.Position p_CellPosition) 
		{
			SizeF size = base.GetRequiredSize(p_Graphics, p_Cell, p_CellPosition);
			return new SizeF(size.Width, size.Height+4);
		}
	}
}
