/*
 * Checks SimpleMessageForm's text, title, icon and keys, that MessageService.Error shows the
 * exception in that form, and that DesktopScreen matches the primary screen. Modal dialogs are
 * closed from events raised inside their own message loop, Shown or Application.Idle, because
 * ShowDialog does not return until then.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MelteRio.Controls;
using MelteRio.UI;
using Xunit;

namespace MelteRio.Tests
{
    public class MessageAndScreenTests
    {
        private static string MessageOf(Form form) => form.Controls.Find("lbMessage", true).Single().Text;

        [Fact]
        public void SimpleMessageFormShowsTheMessageUnderTheProductNameWithAnIcon() {
            using (var form = new SimpleMessageForm("Файл сохранён")) {
                Assert.Equal("Файл сохранён", MessageOf(form));
                // The test host has no entry assembly, so the product name is the library's own.
                Assert.Equal("MelteRio", form.Text);
                Assert.Equal(new Size(32, 32), ((PictureBox)form.Controls.Find("pbIcon", true).Single()).Image.Size);
                Assert.NotNull(form.Icon);
            }
        }

        [Theory]
        [InlineData(Keys.Return, DialogResult.OK)]
        [InlineData(Keys.Escape, DialogResult.Cancel)]
        public void EnterAndEscapeCloseTheMessage(Keys key, DialogResult expected) {
            using (var form = new SimpleMessageForm("Файл сохранён")) {
                // Shown fires once ShowDialog's loop is running, so the key is handled inside the
                // modal loop and ShowDialog returns the DialogResult it sets.
                form.Shown += (s, e) => ControlHandlers.Raise(form, "OnKeyDown", new KeyEventArgs(key));

                Assert.Equal(expected, form.ShowDialog());
            }
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void ErrorShowsTheExceptionInTheMessageForm(bool fullText) {
            Exception error;
            // The exception is thrown and caught so that it carries a stack trace, which makes
            // ToString differ from Message.
            try {
                throw new InvalidOperationException("Нет соединения");
            }
            catch (Exception ex) { error = ex; }
            string shown = null;
            EventHandler idle = null;
            // idle is declared as null first so the lambda can unhook itself once it has found the
            // form; otherwise it would keep running on every later idle.
            idle = (s, e) => {
                var form = Application.OpenForms.OfType<SimpleMessageForm>().FirstOrDefault();
                if (form != null) {
                    Application.Idle -= idle;
                    shown = MessageOf(form);
                    form.Close();
                }
            };
            Application.Idle += idle;

            MessageService.Error(error, fullText);

            // With fullText the dialog shows ToString; without it, the message alone.
            Assert.Equal(fullText ? error.ToString() : "Нет соединения", shown);
        }

        [Fact]
        public void DesktopScreenIsTheSizeOfTheScreen() {
            // DesktopScreen's width and height equal the primary screen's bounds.
            Assert.Equal(Screen.PrimaryScreen.Bounds.Size, new Size(DesktopScreen.Width, DesktopScreen.Height));
        }
    }
}
