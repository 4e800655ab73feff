/*
 * Holds one hero's id, name and power, and Name must be filled in to pass validation.
 */
using System.ComponentModel.DataAnnotations;

namespace SuperHeroesApp.ComponentClassLib.Models
{
    public class SuperHeroModel
    {
        public int Id { get; set; }

        [Required]
        public string Name { get; set; }

        public string Power { get; set; }
    }
}
