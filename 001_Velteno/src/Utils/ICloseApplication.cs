/*
 * Contract for a service that closes the running application.
 */
namespace Velteno.Utils
{
    public interface ICloseApplication
    {
        void closeApplication();
    }
}
