/*
 * Shapes for provider search results: ProviderSearchResponse holds a result count and a list, and
 * AddProviderModel wraps one provider in the same count-plus-list form.
 */
using System.Collections.Generic;

namespace Velteno.Models.Providers
{
	public class ProviderSearchResponse
	{
        public int result_count { get; set; }
        public List<Provider> results { get; set; }
    }

    public class AddProviderModel
    {
        public int count { get; set; }
        /// <summary>
        /// A public field and not a property. Newtonsoft.Json serializes public fields as well.
        /// </summary>
        public List<Provider> results;
        public AddProviderModel(Provider provider)
        {
            results = new List<Provider> { provider };
            count = 1;
        }
    }
}
