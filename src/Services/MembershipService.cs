/*
 * Fetches one member by email from the API with one shared HttpClient, escaping the email into the
 * path.
 */
using AlumniApp.Models;
using System.Net.Http.Json;

namespace AlumniApp.Services;

public class MembershipService
{
    private static readonly HttpClient client = new HttpClient();

    public async Task<Member> GetMemberDetails(string email)
    {
        return (await client.GetFromJsonAsync<Member>($"{App.AppConstants.API}/members/{Uri.EscapeDataString(email)}"))!;
    }
}
