/*
 * Plain data for a project: an optional number and end date, work operation ids and free field
 * values. It has no JSON attributes, so property names are sent exactly as written.
 */
using System;

namespace SmartActivityModelLib.TimeCard10.Models
{
    public class NewProjectRequest
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public string Token { get; set; }

        public int? Number { get; set; }

        public string Description { get; set; }

        public DateTime? EndDate { get; set; } // nullable DateTime

        public bool IsActive { get; set; }

        public bool IsUsed { get; set; }

        public int[] WorkOperations { get; set; } // AuftragsArbeitsSchrittIds provided by getWorkingOperations

        public FreeField[] FreeFields { get; set; }
    }
}
