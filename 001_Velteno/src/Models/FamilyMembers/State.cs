/*
 * State record with an id, a name, a state code, a fipscode and a normalized name.
 */
using System.Web;

namespace Velteno.Models.FamilyMembers
{
    public class State
    {
        #region Properties
        public int id { get; set; }
        public string stateName { get; set; }
        public string stateCode { get; set; }
        public string fipscode { get; set; }
        public string normalizedName { get; set; }
        #endregion
    }
}
