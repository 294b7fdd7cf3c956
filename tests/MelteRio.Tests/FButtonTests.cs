/*
 * Drives FButton through its protected handlers with ControlHandlers.Raise instead of real input,
 * so no window has to be shown. Results are read from properties and child controls, or from the
 * pixels of a bitmap made by Paint. Covers folding, mouse events, the pressed colour, image
 * placement, the spinner, the edit button and the check box.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MelteRio.Controls.FButton;
using Xunit;
using static MelteRio.Tests.ControlHandlers;

namespace MelteRio.Tests
{
    public class FButtonTests
    {
        /// <summary>
        /// Renders the button once into a bitmap of its own size by calling OnPaint directly, so
        /// single pixels can be checked.
        /// </summary>
        private static Bitmap Paint(FButton button) {
            var bitmap = new Bitmap(button.Width, button.Height);
            using (var graphics = Graphics.FromImage(bitmap))
                Raise(button, "OnPaint", new PaintEventArgs(graphics, button.ClientRectangle));
            return bitmap;
        }

        [Fact]
        public void OpenOnClickFoldsAndUnfoldsItsOpeningControls() {
            var parent = new Panel();
            var content = new Label();
            var button = new FButton { OpenOnClick = true, OpeningControls = () => new Control[] { content } };
            parent.Controls.AddRange(new Control[] { button, content });
            var down = new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0);

            // A new FButton starts with Opened true, as the IsButton test shows, so the first
            // press folds it and hides the content, and the second press unfolds it.
            Raise(button, "OnMouseDown", down);
            Assert.False(button.Opened);
            Assert.False(content.Visible);

            Raise(button, "OnMouseDown", down);
            Assert.True(button.Opened);
            Assert.True(content.Visible);
        }

        [Fact]
        public void AButtonThatIsNoButtonIgnoresTheClick() {
            var content = new Label();
            // With IsButton false, a press leaves Opened and the content's visibility as they
            // were.
            var button = new FButton { OpenOnClick = true, IsButton = false, OpeningControls = () => new Control[] { content } };

            Raise(button, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));

            Assert.True(button.Opened);
            Assert.True(content.Visible);
        }

        [Fact]
        public void MouseEventsReachTheirSubscribers() {
            var button = new FButton();
            var raised = new List<string>();
            button.MouseEnter += (s, e) => raised.Add("Enter");
            button.MouseDown += (s, e) => raised.Add("Down");
            button.MouseUp += (s, e) => raised.Add("Up");
            button.MouseLeave += (s, e) => raised.Add("Leave");
            var down = new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0);

            Raise(button, "OnMouseEnter", EventArgs.Empty);
            Raise(button, "OnMouseDown", down);
            Raise(button, "OnMouseUp", down);
            Raise(button, "OnMouseLeave", EventArgs.Empty);

            // The four events arrive in the order they were raised, so FButton's overrides still
            // reach the base events.
            Assert.Equal(new[] { "Enter", "Down", "Up", "Leave" }, raised);
        }

        [Fact]
        public void AnyLightChannelMakesTheClickColourDarker() {
            var button = new FButton { Size = new Size(80, 40), BackColor = Color.FromArgb(30, 30, 200) };

            Raise(button, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));

            // With the button pressed, the back colour (30, 30, 200) paints as (0, 0, 160) at the
            // centre: the blue channel falls from 200 to 160 and the two channels at 30 fall to 0.
            Assert.Equal(Color.FromArgb(0, 0, 160).ToArgb(), Paint(button).GetPixel(40, 20).ToArgb());
        }

        [Fact]
        public void ABottomRightImageKeepsItsWidthFromTheRightEdge() {
            var image = new Bitmap(30, 10);
            using (var graphics = Graphics.FromImage(image))
                graphics.Clear(Color.Red);
            var button = new FButton { Size = new Size(100, 40), Image = image, ImageAlign = ContentAlignment.BottomRight };

            var painted = Paint(button);

            // A 30×10 image aligned bottom-right in a 100×40 button with a 4 px margin starts at x
            // = 66, y = 26. That pixel is red and the one at x = 65 is not, so the image keeps its
            // own width.
            Assert.Equal(Color.Red.ToArgb(), painted.GetPixel(100 - 4 - 30, 40 - 4 - 10).ToArgb());
            Assert.NotEqual(Color.Red.ToArgb(), painted.GetPixel(100 - 4 - 30 - 1, 40 - 4 - 10).ToArgb());
        }

        [Fact]
        public void IsProgressiveDisablesTheButtonAndPaintsTheSpinnerOverIt() {
            // The button starts disabled, which shows later that turning IsProgressive off enables
            // it even though it was disabled before.
            var button = new FButton { Size = new Size(80, 40), BackColor = Color.White, Enabled = false };
            var plain = Paint(button);

            button.IsProgressive = true;
            Assert.False(button.Enabled);
            var progressive = Paint(button);
            // The head of the ring stands straight above the centre.
            Assert.NotEqual(Color.DimGray.ToArgb(), plain.GetPixel(40, 5).ToArgb());
            Assert.Equal(Color.DimGray.ToArgb(), progressive.GetPixel(40, 5).ToArgb());

            button.IsProgressive = false;
            // Turning IsProgressive off enables the button, although it was disabled before
            // IsProgressive was set.
            Assert.True(button.Enabled);
        }

        [Fact]
        public void HasEditButtonRaisesTheInnerClickAsEditClick() {
            var button = new FButton { Size = new Size(100, 40), HasEditButton = true };
            var edit = button.Controls.OfType<FButton>().Single();
            object sender = null;
            button.EditClick += (s, e) => sender = s;

            Raise(edit, "OnClick", EventArgs.Empty);

            // EditClick passes on the inner button as the sender, not the outer one.
            Assert.Same(edit, sender);
            Assert.NotNull(edit.Image);
            // In a 100×40 button, the inner edit button is placed at (80, 20).
            Assert.Equal(new Point(80, 20), edit.Location);

            button.HasEditButton = false;
            Assert.Empty(button.Controls.OfType<FButton>());
            // Turning HasEditButton off removes the inner button and disposes it.
            Assert.True(edit.IsDisposed);
        }

        [Fact]
        public void HasCheckBoxRaisesCheckedChangedAndReadsTheBox() {
            var button = new FButton { Checked = true, HasCheckBox = true };
            var box = button.Controls.OfType<CheckBox>().Single();
            int changes = 0;
            button.CheckedChanged += (s, e) => changes++;

            // Checked was set to true before the box existed. Once HasCheckBox adds the box,
            // Checked reads the new, unchecked box, so the earlier value no longer shows.
            Assert.False(button.Checked);
            box.Checked = true;
            Assert.Equal(1, changes);
            Assert.True(button.Checked);

            button.Checked = false;
            Assert.False(box.Checked);
            // Setting Checked writes through to the box, and the box raises CheckedChanged again,
            // which makes two changes.
            Assert.Equal(2, changes);

            button.HasCheckBox = false;
            Assert.Empty(button.Controls.OfType<CheckBox>());
            button.Checked = true;
            // Without the box, Checked keeps its own value again.
            Assert.True(button.Checked);
        }
    }
}
