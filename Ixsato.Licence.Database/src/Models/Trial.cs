/*
 * Plain record of a trial for one application, holding user, email, hardware id and a begin and
 * end date; it keeps reference equality.
 */
using System;

namespace Ixsato.Licence.Database.Models
{
    public class Trial : IServiceModel
    {
        public int Id { get; set; }

        public string? Name { get; set; }

        public string? UserId { get; set; }

        public string? Email { get; set; }

        public DateTime DateBegin { get; set; }

        public DateTime DateEnd { get; set; }

        public string? HardwareId { get; set; }

        public int ApplicationId { get; set; }
    }
}
