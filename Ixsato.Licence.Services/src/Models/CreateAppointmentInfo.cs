/*
 * Plain data holder with settable phone, date and description values.
 */
using System;

namespace Ixsato.Licence.Services.Models
{
    public class CreateAppointmentInfo
    {
        public string Phone { get; set; }
        public DateTime Date { get; set; }
        public string Description { get; set; }
    }
}
