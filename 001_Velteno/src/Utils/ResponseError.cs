/*
 * Integer result codes for a response: success, rejected or unknown.
 */
namespace Velteno.Utils
{
    static class ResponseError
    {
        public const int SUCCESS = 0;
        public const int REJECTED = 1;
        public const int UNKNOWN = 2;
    }
}
