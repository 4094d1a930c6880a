namespace Ixsato.Licence.Database.Models
{
    /// <summary>
    /// A licence of an order, held by a user on a hardware.
    /// </summary>
    public class Licence : IServiceModel
    {
        public int Id { get; set; }

        public int OrderId { get; set; }

        public string? UserId { get; set; }

        public string? HardwareId { get; set; }

        public virtual Order Order { get; set; }

        public virtual User User { get; set; }
    }
}
