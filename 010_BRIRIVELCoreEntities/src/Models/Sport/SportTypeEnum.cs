namespace BRIRIVEL.Core.Entities.Models.Sport
{
    /// <summary>
    /// Druh sportu - hodnoty jsou SportTypeId prenosu
    /// </summary>
    public enum SportTypeEnum
    {
        Fotbal = 1,
        Hazena = 2,
        Florbal = 4,
        Volejbal = 5,
        Hokej = 6,
        Tenis = 7,
        Futsal = 10
    }
}
