// Stand-in for the association's Azure AD B2C sign-in service and its membership server. It signs in,
// with no UI, the one user whose email is the setting SIGNIN_EMAIL, and serves members.json.
using System.Net;
using System.Text.Json;

var app = WebApplication.Create(args);
var email = app.Configuration["SIGNIN_EMAIL"];
var members = JsonSerializer.Deserialize<Member[]>(File.ReadAllText("members.json"), JsonSerializerOptions.Web)!;

// Answers with a form holding a fresh code and no sign-in step, unlike Azure AD B2C.
app.MapGet("/tfp/{tenant}/{policy}/oauth2/v2.0/authorize", (string redirect_uri, string state) => Results.Content(
    $"""<form method="post" action="{WebUtility.HtmlEncode(redirect_uri)}"><input name="code" value="{Guid.NewGuid()}"><input name="state" value="{WebUtility.HtmlEncode(state)}"></form>""",
    "text/html"));

app.MapPost("/tfp/{tenant}/{policy}/oauth2/v2.0/token", async (HttpRequest request, string tenant) =>
{
    var form = await request.ReadFormAsync();
    var now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
    var claims = new { exp = now + 3600, nbf = now, ver = "1.0", iss = $"https://{request.Host}/{tenant}/v2.0/", sub = email, email, aud = form["client_id"].ToString(), iat = now };
    return Results.Json(new
    {
        token_type = "Bearer",
        access_token = Guid.NewGuid().ToString(),
        id_token = $"{Base64Url(new { alg = "none", typ = "JWT" })}.{Base64Url(claims)}.",
        refresh_token = Guid.NewGuid().ToString(),
        expires_in = 3600
    });
});

app.MapGet("/members/{email}", (string email) =>
    members.FirstOrDefault(m => m.Email == email) is { } member ? Results.Ok(member) : Results.NotFound());

app.Run();

static string Base64Url(object value) =>
    Convert.ToBase64String(JsonSerializer.SerializeToUtf8Bytes(value)).TrimEnd('=').Replace('+', '-').Replace('/', '_');

record Member(string AlumniID, string DisplayName, string Email);
