/*
 * Empty preference model that declares no members and carries no data.
 */
using System.Web;

namespace Velteno.Models.FamilyMembers
{   
    public class Preference
    {
    }
}
