/*
 * Plain data holder for one referee: optional number, name, id and main-referee flag.
 */
namespace BRIRIVEL.Encoder.Produkce.Classes.Configuration
{
    public class Referee
    {
        /// <summary>
        /// Stays null unless a number is assigned.
        /// </summary>
        public int? Number { get; set; }
        public string Name { get; set; }
        public bool MainReferee { get; set; }
        public int Id { get; set; }

        public Referee()
        {
        }
    }
}
