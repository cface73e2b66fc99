/*
 * Builds the MAUI app around App with one RefreshViewState registered as a shared singleton.
 */
using AlumniApp.States;

namespace AlumniApp;

public static class MauiProgram
{
    public static MauiApp CreateMauiApp()
    {
        var builder = MauiApp.CreateBuilder();
        builder.UseMauiApp<App>();
        builder.Services.AddSingleton<RefreshViewState>();
        return builder.Build();
    }
}
