/*
 * An exception type for token-provider failures, with the usual message, inner-exception and
 * serialization constructors.
 */
using System;
using System.Runtime.Serialization;

namespace Velteno.Models
{
    [Serializable]
    public class TokenProviderException : Exception
    {
        public TokenProviderException()
        {
        }

        public TokenProviderException(string message) : base(message)
        {
        }

        public TokenProviderException(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// Lets the exception be rebuilt by the serialization infrastructure; it is paired with the
        /// Serializable attribute.
        /// </summary>
        protected TokenProviderException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
