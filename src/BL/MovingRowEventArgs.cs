/*
 * Event data carrying a row move from index From to index To; both values are fixed at
 * construction.
 */
using System;

namespace MelteRio.BL
{
    public class MovingRowEventArgs : EventArgs
    {
        public MovingRowEventArgs(int from, int to) {
            this.From = from;
            this.To = to;
        }

        public int From { get; private set; }
        public int To { get; private set; }
    }
}
