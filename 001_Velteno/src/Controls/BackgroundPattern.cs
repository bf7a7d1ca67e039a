/*
 * Lays out a grid of pattern cells. The cells sit in one flat list in row-major order, with
 * columns cells per row, and offsets are computed by summing the percentages of preceding cells.
 */
namespace Velteno.Controls
{
    public class BackgroundPattern
    {
        protected int columns;

        public System.Collections.Generic.List<Pattern> Pattern;

        public BackgroundPattern(int columns)
        {
            this.columns = columns;
        }
        /// <summary>
        /// Sums HightPercent of the cells above index t in the same column by stepping back one row
        /// at a time; with columns 3 and t 7 it adds cells 4 and 1.
        /// </summary>
        public float GetTop(int t)
        {
            float result = 0;
            int temp = t - columns;

            while (temp > -1)
            {
                result += Pattern[temp].HightPercent;
                temp -= columns;
            }

            return result;

        }
        /// <summary>
        /// Sums WidthPercent of the cells left of index l and stops at the row boundary; with
        /// columns 3 and l 5 it adds cells 4 and 3, then halts at 2.
        /// </summary>
        public float GetLeft(int l)
        {

            float result = 0;
            int temp = l - 1;

            while (temp > -1)
            {
                if ((temp + 1) % columns == 0)
                    break;

                result += Pattern[temp].WidthPercent;



                temp--;
            }
            return result;



        }
    }
}
