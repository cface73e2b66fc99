using Microsoft.Identity.Client;

namespace AlumniApp.MSALClient;

public class PublicClientSingleton
{
    public static PublicClientSingleton Instance { get; } = new PublicClientSingleton();

    public MSALClientHelper MSALClientHelper { get; } = new MSALClientHelper();

    /// <summary>
    /// Signs in with the cached account, or interactively in the system browser when there is none.
    /// </summary>
    public async Task AcquireTokenSilentAsync()
    {
        var app = MSALClientHelper.PublicClientApplication;
        try
        {
            var account = (await app.GetAccountsAsync()).FirstOrDefault();
            MSALClientHelper.AuthResult = await app.AcquireTokenSilent(App.AppConstants.SCOPES, account).ExecuteAsync();
        }
        catch (MsalUiRequiredException)
        {
            MSALClientHelper.AuthResult = await app.AcquireTokenInteractive(App.AppConstants.SCOPES).ExecuteAsync();
        }
    }
}
