/*
 * Bundles a display name, an icon identifier and a URL, all three set through the single
 * constructor.
 */
namespace AlumniApp.Models
{
    public class Category
    {
        public string? Name { get; set; }
        public string? MaterialIcon { get; set; }
        public string? Url { get; set; }
        public Category(string name, string icon, string url)
        {
            Name = name;
            MaterialIcon = icon;
            Url = url;
        }
    }
}
