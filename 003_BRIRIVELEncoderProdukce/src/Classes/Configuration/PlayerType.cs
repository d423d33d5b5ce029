namespace BRIRIVEL.Encoder.Produkce.Classes.Configuration
{
    public enum PlayerType
    {
        Goaler = 1,
        Defender = 2,
        Attacker = 3,
        Trainer = 4,
        Assistent = 5
    }
}
