/*
 * Temporarily switches the current thread's culture so that a number string written with the other
 * decimal separator matches it, then restores the captured culture when disposed.
 */
using System;
using System.Globalization;
using System.Threading;

namespace MelteRio.Controls
{
    internal class AutoCulture : IDisposable
    {
        /// <summary>
        /// Field initializers run before the constructor body, so this holds the culture from
        /// before any switch.
        /// </summary>
        private readonly CultureInfo defaultCulture = CultureInfo.CurrentCulture;
        private readonly string defaultSeparator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;

        public AutoCulture(string text)
        {
            // For example, under a "." culture, "3,5" switches to a comma culture. Text with only
            // the native separator, or neither separator, leaves the culture unchanged.
            if (defaultSeparator == "." && text.Contains(","))
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo("ru-Ru", false);
            }
            if (defaultSeparator == "," && text.Contains("."))
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US", false);
            }
        }

        public void Dispose()
        {
            // Reassigning is harmless when the constructor changed nothing.
            Thread.CurrentThread.CurrentCulture = defaultCulture;
        }
    }
}
