/*
 * Builds one MSAL public client for the B2C authority with the default redirect URI, and holds the
 * latest authentication result.
 */
using Microsoft.Identity.Client;

namespace AlumniApp.MSALClient;

public class MSALClientHelper
{
    public IPublicClientApplication PublicClientApplication { get; } = PublicClientApplicationBuilder
        .Create(App.AppConstants.CLIENT_ID)
        .WithB2CAuthority(App.AppConstants.AUTHORITY)
        .WithDefaultRedirectUri()
        .Build();

    public AuthenticationResult AuthResult { get; set; } = null!;
}
