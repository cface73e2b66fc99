/*
 * Declares a service contract that returns a list of Category objects, selected by two boolean
 * flags.
 */
using AlumniApp.Models;

namespace AlumniApp.Services;

public interface ICategoryService
{
    IList<Category> GetCategories(bool inSession, bool more);
}
