namespace ActivationClient
{
    /// <summary>
    /// Detects no hardware: every detection type gets an empty set of hashes.
    /// </summary>
    public class DummyManager : IHardwareManager
    {
        public byte[][] GetHardwareString()
        {
            return new byte[0][];
        }
    }
}
