/*
 * Holds one setting as a key/value string pair, each defaulting to empty.
 */
using AlumniApp.ViewModels;

namespace AlumniApp.Models
{
    public class AppSettings
    {
        public string AppKey { get; set; } = "";
        public string AppValue { get; set; } = "";
    }
}
