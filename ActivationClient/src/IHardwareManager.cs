/*
 * Supplies the machine's hardware data as an array of hash byte arrays.
 */
#region Using directives

using System.Management;

#endregion

namespace ActivationClient
{
    public interface IHardwareManager
    {
        byte[][] GetHardwareString();
    }
}
