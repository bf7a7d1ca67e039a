// Stand-in for the health portal's auth server (BASE_AUTH): OpenID discovery, signing keys and the token endpoint.
using System.IdentityModel.Tokens.Jwt;
using System.Security.Cryptography;
using System.Text;
using Microsoft.IdentityModel.Tokens;
using Newtonsoft.Json.Linq;

namespace Velteno.Server
{
    public class TokenInfo
    {
        public int? UserId { get; set; }
        public string ClientId { get; set; }
        public DateTime Expires { get; set; }
    }

    public class Auth
    {
        readonly RsaSecurityKey _key;
        readonly Store _store;
        readonly Dictionary<string, (int userId, string clientId)> _refreshTokens = new Dictionary<string, (int, string)>();

        /// <summary>Lifetime of the access tokens handed out from now on.</summary>
        public TimeSpan AccessTokenLifetime { get; set; } = TimeSpan.FromMinutes(30);

        public Auth(Store store)
        {
            _store = store;
            _key = new RsaSecurityKey(RSA.Create(2048)) { KeyId = Guid.NewGuid().ToString("N") };
        }

        public static string Issuer(HttpRequest request) => $"{request.Scheme}://{request.Host}";

        public JObject Discovery(HttpRequest request)
        {
            var issuer = Issuer(request);
            return new JObject
            {
                ["issuer"] = issuer,
                ["jwks_uri"] = issuer + "/.well-known/openid-configuration/jwks",
                ["token_endpoint"] = issuer + "/connect/token",
                ["grant_types_supported"] = new JArray("password", "refresh_token", "client_credentials"),
                ["token_endpoint_auth_methods_supported"] = new JArray("client_secret_basic", "client_secret_post"),
                ["id_token_signing_alg_values_supported"] = new JArray("RS256"),
                ["response_types_supported"] = new JArray("token"),
                ["subject_types_supported"] = new JArray("public"),
                ["scopes_supported"] = new JArray("mazapi", "offline_access"),
            };
        }

        public JObject Jwks()
        {
            var p = _key.Rsa.ExportParameters(false);
            return new JObject
            {
                ["keys"] = new JArray(new JObject
                {
                    ["kty"] = "RSA",
                    ["use"] = "sig",
                    ["kid"] = _key.KeyId,
                    ["alg"] = "RS256",
                    ["e"] = Base64UrlEncoder.Encode(p.Exponent),
                    ["n"] = Base64UrlEncoder.Encode(p.Modulus),
                })
            };
        }

        /// <summary>A signed RS256 JWT with the given claims plus iss, iat, nbf and exp.</summary>
        public string Sign(string issuer, IDictionary<string, object> claims, TimeSpan lifetime)
        {
            var now = DateTime.UtcNow;
            var header = new JwtHeader(new SigningCredentials(_key, SecurityAlgorithms.RsaSha256));
            var payload = new JwtPayload
            {
                ["iss"] = issuer,
                ["nbf"] = EpochTime.GetIntDate(now.AddSeconds(-5)),
                ["iat"] = EpochTime.GetIntDate(now),
                ["exp"] = EpochTime.GetIntDate(now + lifetime),
                ["jti"] = Guid.NewGuid().ToString("N"),
            };
            foreach (var claim in claims)
                payload[claim.Key] = claim.Value;
            return new JwtSecurityTokenHandler().WriteToken(new JwtSecurityToken(header, payload));
        }

        string AccessToken(string issuer, string clientId, JObject user)
        {
            var claims = new Dictionary<string, object> { ["client_id"] = clientId, ["aud"] = "mazapi", ["scope"] = new[] { "mazapi" } };
            if (user != null)
            {
                claims["sub"] = ((int)user["id"]).ToString();
                claims["name"] = (string)user["loginId"];
                if ((bool?)user["isPrimary"] == true)
                    claims["Subscriber"] = new[] { "Owner" };
                else
                    claims["Member"] = (string)user["assignedPrivilege"] == "Insured" ? "Insured" : "Family";
            }
            return Sign(issuer, claims, AccessTokenLifetime);
        }

        /// <summary>Reads and checks a Bearer access token: signature, expiry (no leeway) and audience.</summary>
        public TokenInfo Validate(string token)
        {
            if (string.IsNullOrEmpty(token)) return null;
            try
            {
                new JwtSecurityTokenHandler().ValidateToken(token, new TokenValidationParameters
                {
                    IssuerSigningKey = _key,
                    ValidateIssuer = false,
                    ValidAudience = "mazapi",
                    ClockSkew = TimeSpan.Zero,
                }, out var validated);
                var jwt = (JwtSecurityToken)validated;
                var sub = jwt.Payload.Sub;
                return new TokenInfo
                {
                    UserId = int.TryParse(sub, out var id) ? id : null,
                    ClientId = jwt.Payload["client_id"] as string,
                    Expires = jwt.ValidTo,
                };
            }
            catch (Exception)
            {
                return null;
            }
        }

        public TokenInfo FromRequest(HttpRequest request)
        {
            var header = request.Headers.Authorization.ToString();
            if (!header.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase)) return null;
            return Validate(header.Substring(7).Trim());
        }

        public string NewRefreshToken(int userId, string clientId)
        {
            var token = Base64UrlEncoder.Encode(RandomNumberGenerator.GetBytes(32));
            lock (_refreshTokens) _refreshTokens[token] = (userId, clientId);
            return token;
        }

        static IResult Error(string error, string description = null, int status = 400)
        {
            var body = new JObject { ["error"] = error };
            if (description != null) body["error_description"] = description;
            return Json.Result(body, status);
        }

        (string id, string secret) ClientCredentials(HttpRequest request, IFormCollection form)
        {
            var header = request.Headers.Authorization.ToString();
            if (header.StartsWith("Basic ", StringComparison.OrdinalIgnoreCase))
            {
                try
                {
                    var text = Encoding.UTF8.GetString(Convert.FromBase64String(header.Substring(6).Trim()));
                    var colon = text.IndexOf(':');
                    if (colon >= 0)
                        return (Uri.UnescapeDataString(text.Substring(0, colon).Replace('+', ' ')), Uri.UnescapeDataString(text.Substring(colon + 1).Replace('+', ' ')));
                }
                catch (FormatException)
                {
                }
                return (null, null);
            }
            return (form["client_id"], form["client_secret"]);
        }

        public async Task<IResult> TokenEndpoint(HttpRequest request)
        {
            if (!request.HasFormContentType) return Error("invalid_request");
            var form = await request.ReadFormAsync();
            var (clientId, secret) = ClientCredentials(request, form);
            JObject client;
            lock (_store.Sync)
                client = _store.Where("clients", c => (string)c["clientId"] == clientId).FirstOrDefault();
            if (client == null || (string)client["clientSecret"] != secret)
                return Error("invalid_client", null, 401);

            var grant = (string)form["grant_type"];
            if (client["grants"] is not JArray grants || !grants.Any(g => (string)g == grant))
                return Error("unauthorized_client");

            var issuer = Issuer(request);
            JObject user;
            switch (grant)
            {
                case "password":
                    string userName = form["username"], password = form["password"];
                    if (string.IsNullOrEmpty(userName) || string.IsNullOrEmpty(password))
                        return Error("invalid_request");
                    lock (_store.Sync)
                    {
                        user = _store.UserByLogin(userName);
                        var account = user == null ? null : _store.Account((int)user["id"]);
                        if (account == null || (string)account["password"] != password || (bool?)account["locked"] == true)
                            return Error("invalid_grant", "invalid_username_or_password");
                    }
                    return TokenResponse(issuer, clientId, user, true);

                case "refresh_token":
                    string refresh = form["refresh_token"];
                    (int userId, string clientId) owner;
                    lock (_refreshTokens)
                    {
                        if (refresh == null || !_refreshTokens.Remove(refresh, out owner))
                            return Error("invalid_grant");
                    }
                    lock (_store.Sync)
                        user = _store.User(owner.userId);
                    if (user == null || (string)user["status"] == "Archived")
                        return Error("invalid_grant");
                    return TokenResponse(issuer, clientId, user, true);

                case "client_credentials":
                    return TokenResponse(issuer, clientId, null, false);
            }
            return Error("unsupported_grant_type");
        }

        IResult TokenResponse(string issuer, string clientId, JObject user, bool withRefresh)
        {
            var body = new JObject
            {
                ["access_token"] = AccessToken(issuer, clientId, user),
                ["expires_in"] = (int)AccessTokenLifetime.TotalSeconds,
                ["token_type"] = "Bearer",
                ["scope"] = withRefresh ? "mazapi offline_access" : "mazapi",
            };
            if (withRefresh)
                body["refresh_token"] = NewRefreshToken((int)user["id"], clientId);
            return Json.Result(body);
        }
    }
}
