namespace Thorlabs.MotionControl.XA
{
    /// <summary>
    /// Rack bay numbers that count from zero.
    /// </summary>
    public enum RackBayNumber
    {
        /// <summary>
        /// Bay1 is 0, so bay n has the value n − 1; for example Bay12 is 0x0B, which is 11.
        /// </summary>
        Bay1 = 0x00000000,
        Bay2 = 0x00000001,
        Bay3 = 0x00000002,
        Bay4 = 0x00000003,
        Bay5 = 0x00000004,
        Bay6 = 0x00000005,
        Bay7 = 0x00000006,
        Bay8 = 0x00000007,
        Bay9 = 0x00000008,
        Bay10 = 0x00000009,
        Bay11 = 0x0000000A,
        Bay12 = 0x0000000B
    }
}
