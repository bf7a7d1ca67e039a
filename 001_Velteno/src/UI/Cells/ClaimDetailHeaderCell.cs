namespace Velteno.UI.Cells
{
    /// <summary>
    /// Plain class, separate from the ViewCell of the same name in Velteno.UI.
    /// </summary>
    public class ClaimDetailHeaderCell
    {
        public ClaimDetailHeaderCell()
        {
        }
    }
}
