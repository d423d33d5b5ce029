/*
 * Integer codes for import systems, where zero (None) is the default value.
 */
namespace BRIRIVEL.Encoder.Produkce.ActionController
{
    public enum ImportSystemType
    {
        None = 0,
        MondoBasket = 1,
        HdtTabule = 2,
        MelbeVioBasket = 3,
    }
}
