/*
 * Player roles are coded one to five, and zero means none.
 */
namespace BRIRIVEL.Encoder.Produkce.Classes.Configuration
{
    public enum PlayerType
    {
        Nezadano = 0,
        /// <summary>
        /// These aliases all equal zero, so they cannot be told apart once stored.
        /// </summary>
        Unknown = Nezadano,
        NotPlaying = Nezadano,
        None = Nezadano,
        Goaler = 1,
        Defender = 2,
        Attacker = 3,
        Trainer = 4,
        Assistent = 5
    }
}
