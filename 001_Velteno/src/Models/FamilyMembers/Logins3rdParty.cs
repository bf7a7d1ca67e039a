/*
 * Declares an empty class whose instances carry no data.
 */
namespace Velteno.Models.FamilyMembers
{
    public class Logins3rdParty
    {
    }
}
