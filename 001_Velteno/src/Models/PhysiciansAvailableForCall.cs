/*
 * A plain data holder for one physician entry; AmazeCallState checks userName to decide whether to
 * load a profile picture.
 */
using System;
using Xamarin.Essentials;

using Xamarin.Forms;

namespace Velteno.Models
{
    public class PhysiciansAvailableForCall
    {
        public String userName { get; set; }
        public int status { get; set; }
        public String connectionId { get; set; }
        public DateTime dt { get; set; }
    }
}
