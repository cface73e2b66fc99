/*
 * A member record, filled from the membership API's JSON by MembershipService.
 */
namespace AlumniApp.Models
{
    public class Member
    {
        public string? AlumniID { get; set; }
        public string? DisplayName { get; set; }
        public string? Email { get; set; }
    }
}
