namespace pokitdokcsharp
{
    /// <summary>
    /// A delegate for providing an update mechanism for clients after setting the access token
    /// </summary>
    /// <param name="accessToken">The new access token</param>
    public delegate void TokenRefreshDelegate(OauthAccessToken accessToken);
}
