/*
 * Carries an access token together with the time it expires.
 */
using System;
using Newtonsoft.Json;

namespace Velteno.Models
{
    public class CleverAuthResponse
    {

        public string accessToken { get; set; }

        public DateTime expirationDate { get; set; }
    }

}
