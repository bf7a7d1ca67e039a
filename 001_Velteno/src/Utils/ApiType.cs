/*
 * HTTP methods a request can use; they take the default values 0 to 3.
 */
namespace Velteno.Utils
{
    public enum ApiType
    {
        Get,Post,Put,Delete
    }
}
