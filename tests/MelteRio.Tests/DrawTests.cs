/*
 * Checks the caching in Draw. The same colour gives back the same brush. The same colour with
 * widths 0.005 apart shares one pen, while widths 0.02 apart or a different colour get a new pen.
 */
using System.Drawing;
using MelteRio.Controls;
using Xunit;

namespace MelteRio.Tests
{
    public class DrawTests
    {
        [Fact]
        public void CachesOneBrushPerColourAndSharesPensWithinAHundredth() {
            Assert.Same(Draw.Brush(Color.Coral), Draw.Brush(Color.Coral));
            Assert.NotSame(Draw.Brush(Color.Coral), Draw.Brush(Color.Crimson));

            Assert.Same(Draw.Pen(Color.Coral, 1f), Draw.Pen(Color.Coral, 1.005f));
            Assert.NotSame(Draw.Pen(Color.Coral, 1f), Draw.Pen(Color.Coral, 1.02f));
            Assert.NotSame(Draw.Pen(Color.Coral, 1f), Draw.Pen(Color.Crimson, 1f));
        }
    }
}
