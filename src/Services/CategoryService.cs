/*
 * Builds a fresh category list on each call, each entry pointing at a page under Site; the flags
 * add extras after the base two.
 */
using AlumniApp.Models;

namespace AlumniApp.Services;

public class CategoryService : ICategoryService
{
    private const string Site = "https://alumni.renrirex.edu/";

    public IList<Category> GetCategories(bool inSession, bool more)
    {
        var categories = new List<Category>
        {
            new Category("News", "newspaper", Site + "news"),
            new Category("Events", "event", Site + "events"),
        };
        // Both flags true gives six entries in this order: News, Events, Directory, Careers,
        // Giving, Contact Us.
        if (inSession)
        {
            categories.Add(new Category("Directory", "contacts", Site + "directory"));
            categories.Add(new Category("Careers", "work", Site + "careers"));
        }
        if (more)
        {
            categories.Add(new Category("Giving", "volunteer_activism", Site + "giving"));
            categories.Add(new Category("Contact Us", "mail", Site + "contact"));
        }
        return categories;
    }
}
