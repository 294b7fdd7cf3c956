using System;
using System.Drawing;
using System.Windows.Forms;

namespace MelteRio.Controls.FButton
{
	// Круговой индикатор ожидания, рисуется поверх владельца
	// Enabled	- Крутится\Стоит
	// Redraw	- Рисует кольцо точек по центру владельца
	public class ProgressBarCircle
	{
		private const int DotCount = 12;
		
		private readonly Control owner;
		private readonly Timer timer = new Timer() { Interval = 80 };
		private int step;
		
		/// <summary>
		/// Each tick moves the head of the ring one dot on and repaints the owner.
		/// </summary>
		public ProgressBarCircle(Control owner)
		{
			this.owner = owner;
			timer.Tick += (s, e) =>
			{
				step = (step + 1) % DotCount;
				this.owner.Invalidate();
			};
		}
		
		public bool Enabled
		{
			get {return timer.Enabled;}
			set {timer.Enabled = value;}
		}
		
		/// <summary>
		/// Draws a ring of dots centred in the owner's client area. The dot at the current step is
		/// the darkest and the ones behind it fade out.
		/// </summary>
		public void Redraw(Graphics graphics)
		{
			Rectangle client = owner.ClientRectangle;
			float size = Math.Min(client.Width, client.Height) - 4;
			if (size <= 0)
				return;
			
			float dot = Math.Max(size / 6, 2);
			float radius = (size - dot) / 2;
			PointF centre = new PointF(client.X + client.Width / 2f, client.Y + client.Height / 2f);
			
			for (int i = 0; i < DotCount; i++)
			{
				double angle = 2 * Math.PI * (step - i) / DotCount;
				float x = centre.X + radius * (float)Math.Sin(angle);
				float y = centre.Y - radius * (float)Math.Cos(angle);
				Brush brush = Draw.Brush(Color.FromArgb(255 - i * 255 / DotCount, Color.DimGray));
				graphics.FillEllipse(brush, x - dot / 2, y - dot / 2, dot, dot);
			}
		}
	}
}
