/*
 * Nine text alignments, each the sum of a horizontal bit (1, 2, 4) and a vertical bit (8, 16, 32).
 */
namespace Velteno.Controls
{
    public enum TextAlign
    {
        LeftTop = 9,
        LeftCenter = 17,
        LeftBottom = 33,
        CenterTop = 10,
        Middle = 18,

        CenterBottom = 34,
        RightTop = 12,
        RightCenter = 20,
        RightBottom = 36,


    }

}
