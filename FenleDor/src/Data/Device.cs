namespace FenleDor.Data
{
    /// <summary>
    /// The device the app runs on, as the platform describes it.
    /// </summary>
    public class Device
    {
        public string Manufacturer { get; set; }
        public string Model { get; set; }
        public string HardwareId { get; set; }
        public string OSVersion { get; set; }
    }
}
