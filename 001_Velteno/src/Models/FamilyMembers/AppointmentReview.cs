/*
 * Family-member copy of the review record, linked to its appointment by appointmentId.
 */
namespace Velteno.Models.FamilyMembers
{
    public class AppointmentReview
    {
        public int id { get; set; }
        public string review { get; set; }
        public int appointmentId { get; set; }
    }
}
