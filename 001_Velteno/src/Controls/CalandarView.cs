/*
 * Declares a flags enum of changed calendar settings, where All sets all three bits, plus a
 * date-kind enum.
 */
using System;
using Xamarin.Forms;

namespace Velteno.Controls
{
    [Flags]
    public enum CalandarChanges
    {
        MaxMin = 0x01,
        StartDate = 0x02,
        StartDay = 0x04,
        All = 0x07
    }

    public enum DateTypeEnum
    {
        Normal,
        Month,
        Year
    }
}
