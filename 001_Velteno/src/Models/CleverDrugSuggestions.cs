/*
 * Wraps the suggestion strings in a single results list.
 */
using System.Collections.Generic;

namespace Velteno.Models
{
    public class CleverDrugSuggestions
    {
        public List<string> results { get; set; }
    }

}
