/*
 * Defines the kinds of encoder buttons as a nested enum with fixed integer values. The enclosing
 * class holds no state, and its constructor does nothing.
 */
using System.Windows.Controls;

namespace BRIRIVEL.Encoder.Produkce.Classes
{
    public class EncoderButton
    {
            /// <summary>
            /// Each member has an explicit number, so reordering members keeps their values, while
            /// renumbering one changes which member a stored integer maps to.
            /// </summary>
            public enum Type
            {
                ExtendedSettings = 0,
                GameActions = 1,
                Grafika = 2,
                Soupisky = 3,
                StartStreaming = 4,
                StopStreaming = 5,
                ConfigureStreaming = 6,
                Informations = 7,
                SelectGoaler = 8,
                SelectPenaltier = 9,
                GamePenalties = 10,
                Preview = 11,
                FinalShootouts = 12,
                SelectAlternation = 13,
                GameAlternations = 14,
            }

            public EncoderButton()
            {
            }
    }
}
