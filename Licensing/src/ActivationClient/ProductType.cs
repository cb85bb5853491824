/*
 * Members carry fixed values two through eight, so default zero names no member.
 */
namespace ActivationClient
{
    public enum ProductType
    {
        MC_V3_Basic = 2,
        MC_V3_Pro = 3,
        MC_V3_Premium = 4,
        MC_V3_UpgradeBasicToPro = 5,
        MC_V3_UpgradeBasicToPremium = 6,
        MC_V3_UpgradeProToPremium = 7,
        CartTamer_V1 = 8
    }
}
