/*
 * Operations ActivationManager uses to read the product's key and type, and to write, check, probe
 * or remove its local activation.
 */
namespace ActivationClient
{
    public interface IProductManager
    {
        int GetProductType();
        
        string GetSerialKey();
        bool IsActivationComplete();
        void Activate(HardwareDetectionType type);
      
        void WriteTestValue();
        void DeleteLicense();
    }
}
