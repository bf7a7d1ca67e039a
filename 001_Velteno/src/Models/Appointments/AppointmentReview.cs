/*
 * Review text for an appointment, linked to it by appointmentId.
 */
namespace Velteno.Models.Appointments
{
    public class AppointmentReview
    {
        public int id { get; set; }
        public string review { get; set; }
        public int appointmentId { get; set; }
    }
}
