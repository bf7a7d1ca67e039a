/*
 * Describes one background-pattern cell: its width and height as percentages, its fill color, and
 * its text styling.
 */
using Xamarin.Forms;

namespace Velteno.Controls
{
    public struct Pattern
    {
        public float WidthPercent;
        public float HightPercent;
        public Color Color;
        public string Text;
        public Color TextColor;
        public float TextSize;
        public TextAlign TextAlign;

    }
}
