/*
 * Card codes run from one to four, and zero, the default, means no card.
 */
namespace BRIRIVEL.Encoder.Produkce.Classes.Action.Type
{
    public enum CardType
    {
        None = 0,
        YellowCard = 1,
        YellowRedCard = 2,
        RedCard = 3,
        BlueCard = 4
    }
}
