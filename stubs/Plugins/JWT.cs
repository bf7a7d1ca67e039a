// Stands in for JsonWebToken.DecodeToObject of the JWT 1.x/2.x package, handing on to System.IdentityModel.Tokens.Jwt.
using System.Collections.Generic;
using System.IdentityModel.Tokens.Jwt;
using System.Text;
using Microsoft.IdentityModel.Tokens;
using Newtonsoft.Json;

namespace JWT
{
    public static class JsonWebToken
    {
        /// <summary>
        /// The token's claims as a Dictionary&lt;string, object&gt; (arrays as JArray); with verify, the HS256 signature is checked against key first.
        /// </summary>
        public static object DecodeToObject(string token, string key, bool verify = true)
        {
            var handler = new JwtSecurityTokenHandler();
            if (verify)
                handler.ValidateToken(token, new TokenValidationParameters
                {
                    IssuerSigningKey = new SymmetricSecurityKey(Encoding.UTF8.GetBytes(key)),
                    ValidateIssuer = false,
                    ValidateAudience = false,
                    ValidateLifetime = false
                }, out _);
            var jwt = handler.ReadJwtToken(token);
            return JsonConvert.DeserializeObject<Dictionary<string, object>>(Base64UrlEncoder.Decode(jwt.RawPayload));
        }
    }
}
