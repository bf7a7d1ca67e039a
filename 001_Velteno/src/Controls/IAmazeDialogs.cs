/*
 * Contract for showing an alert with a title, a message and three buttons, whose result arrives
 * asynchronously as a string.
 */
using System;
using System.Threading.Tasks;

namespace Velteno.Controls
{
    public interface IAmazeDialogs
    {
        Task<String> ShowAlert(string Title, string Message, string YesButton, string CancelButton, string NuetralButton);
    }
}
