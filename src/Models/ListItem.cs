using AlumniApp.ViewModels;

namespace AlumniApp.Models
{
    public class ListItem 
    {
        public string Name { get; set; } = "";
        public string ButtonText { get; set; } = "";
        /// <summary>
        /// Buttons get this hex colour unless a value is assigned.
        /// </summary>
        public string ButtonColor { get; set; } = "#69B3E7";
        public string Icon { get; set; } = "";
        public string Link { get; set; } = "";
        /// <summary>
        /// Ordinal is the item's position in its list; it defaults to zero, so unset items share
        /// the first position.
        /// </summary>
        public int Ordinal { get; set; }
        public bool IsLast { get; set; }
        public bool IsActive { get; set; }
        // boolean to determine if the item should be visible only when the user is logged in
        public bool LoginOnly { get; set; }
    }
}
