namespace SmartGasMaster
{
    /// <summary>
    /// The Bluetooth device of a saved connection profile.
    /// </summary>
    public class BTDevP
    {
        public string Address { get; set; }
        public string Name { get; set; }
    }
}
