using System;
using System.Reflection;
using System.Windows.Forms;

namespace MelteRio.Tests
{
    internal static class ControlHandlers
    {
        /// <summary>
        /// Raises a protected handler of the control, such as OnClick, as the control itself would.
        /// </summary>
        public static void Raise(Control control, string handler, EventArgs e) {
            typeof(Control).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null)
                .Invoke(control, new object[] { e });
        }
    }
}
