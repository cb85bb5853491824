/*
 * Returns a new DummyManager for every detection type without consulting the argument.
 */
#region Using directives


#endregion

namespace ActivationClient
{
    public static class HardwareManagerFactory
    {
        public static IHardwareManager GetInstance(HardwareDetectionType type)
        {
            return new DummyManager();
        }
    }
}
