/*
 * PanelPageControl shows one of its PanelPages at a time, as its only child and docked to Fill.
 * SelectedIndex and SelectedPanel are two views of one selection, and setting either updates the
 * other.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using MelteRio.Controls.PanelPageControl;
using Xunit;

namespace MelteRio.Tests
{
    public class PanelPageControlTests
    {
        [Fact]
        public void ShowsOnePageAtATime() {
            var pages = new[] { new Panel(), new Panel(), new Panel() };
            var control = new PanelPageControl { PanelPages = pages };
            int changes = 0;
            control.SelectionChanged += (s, e) => changes++;

            control.SelectedIndex = 1;
            Assert.Same(pages[1], control.SelectedPanel);
            Assert.Same(pages[1], Assert.Single(control.Controls.Cast<Control>()));
            Assert.Equal(DockStyle.Fill, pages[1].Dock);
            // SelectionChanged is raised once for each real change of selection.
            Assert.Equal(1, changes);

            control.SelectedPanel = pages[2];
            Assert.Equal(2, control.SelectedIndex);
            Assert.Same(pages[2], Assert.Single(control.Controls.Cast<Control>()));
            Assert.Equal(2, changes);

            control.SelectedIndex = 2;
            // Selecting the page that is already selected raises no event.
            Assert.Equal(2, changes);
        }

        [Fact]
        public void AnIndexOutOfRangeThrows() {
            var control = new PanelPageControl { PanelPages = new[] { new Panel(), new Panel() } };

            // When pages exist, an index past the end or below zero throws ArgumentException.
            Assert.Throws<ArgumentException>(() => control.SelectedIndex = 2);
            Assert.Throws<ArgumentException>(() => control.SelectedIndex = -1);
        }

        [Fact]
        public void WithoutPagesNothingIsSelected() {
            var control = new PanelPageControl();

            // With no pages, any index is ignored without throwing, SelectedIndex stays at −1 and
            // SelectedPanel stays null.
            control.SelectedIndex = 3;

            Assert.Equal(-1, control.SelectedIndex);
            Assert.Null(control.SelectedPanel);
        }
    }
}
