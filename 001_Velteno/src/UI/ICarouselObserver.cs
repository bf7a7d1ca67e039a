/*
 * Notified with the new page index whenever a carousel page changes.
 */
namespace Velteno.UI
{
    public interface ICarouselObserver
    {
        void OnPageChanged(int index);
    }
}
