/*
 * Event data reporting progress as a Value out of a Maximum; both doubles are set once and are
 * read-only afterwards.
 */
using System;

namespace MelteRio.BL
{
    public class ProgressEventArgs : EventArgs
    {
        public ProgressEventArgs(double value, double maximum) {
            this.Value = value;
            this.Maximum = maximum;
        }
        public double Value { get; private set; }
        public double Maximum { get; private set; }
    }
}
