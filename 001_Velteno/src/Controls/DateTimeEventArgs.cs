/*
 * Event arguments that carry a single settable DateTime value to subscribed handlers.
 */
using System;

namespace Velteno.Controls
{
    public class DateTimeEventArgs : EventArgs
    {
        public DateTime DateTime { get; set; }

        public DateTimeEventArgs()
        {

        }
    }


}
