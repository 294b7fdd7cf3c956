/*
 * Caches GDI+ brushes and pens in static collections, so repeated drawing reuses one object per
 * color, or per color and width, instead of creating new ones. Callers share the returned objects
 * and must not dispose them, because later lookups would hand back the disposed instance.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace MelteRio.Controls
{
    public static class Draw
    {
        private static readonly Dictionary<Color, Brush> solidBrushes = new Dictionary<Color, Brush>();
        private static readonly List<PenInfo> pens = new List<PenInfo>();


        /// <summary>
        /// Color equality also compares name state, so Color.Red and Color.FromArgb(255, 0, 0) get
        /// separate cached brushes.
        /// </summary>
        public static Brush Brush(Color color) {
            if (!solidBrushes.ContainsKey(color))
                solidBrushes.Add(color, new SolidBrush(color));
            return solidBrushes[color];
        }

        public static Pen Pen(Color color, float width = 0f) {
            // Widths within 0.01 count as equal: after Pen(Color.Red, 1f), a call to
            // Pen(Color.Red, 1.005f) returns the same width-1 pen.
            var pen = pens.FirstOrDefault(p => p.Color == color && Math.Abs(p.Width - width) < 0.01);
            if (pen == null) {
                pen = new PenInfo(color, width, new Pen(color, width));
                pens.Add(pen);
            }
            return pen.Pen;
        }

        class PenInfo
        {
            public PenInfo(Color color, float width, Pen pen) {
                this.Color = color;
                this.Width = width;
                this.Pen = pen;
            }

            public Color Color { get; }

            public float Width { get; }

            public Pen Pen { get; }
        }
    }
}
