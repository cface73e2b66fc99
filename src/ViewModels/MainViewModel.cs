/*
 * Pairs a fixed Session instance with an optional list of ID token claims.
 */
using AlumniApp.Models;

namespace AlumniApp.ViewModels
{
    public class MainViewModel
    {
        public Session Session { get; } = new Session();
        public IEnumerable<string>? IdTokenClaims { get; set; }
    }
}
