using System;

namespace BRIRIVEL
{
    /// <summary>
    /// Prevod hodnot na cele cislo (ToInteger)
    /// </summary>
    public static class IntegerExtensions
    {
        /// <summary>
        /// Cislo z textu; neplatny nebo prazdny text vyhodi vyjimku
        /// </summary>
        public static int ToInteger(this string value)
        {
            // A null string gives 0 instead of an exception.
            return Convert.ToInt32(value);
        }

        /// <summary>
        /// Cele cislo z vysledku Math.Floor/Round/Ceiling
        /// </summary>
        public static int ToInteger(this double value)
        {
            // Rounds half to even: 2.5 gives 2 and 3.5 gives 4. Values outside the int range throw
            // OverflowException.
            return Convert.ToInt32(value);
        }

        /// <summary>
        /// Cislo z hodnoty libovolneho typu (napr. hodnota WMI)
        /// </summary>
        public static int ToInteger(this object value)
        {
            return Convert.ToInt32(value);
        }
    }
}
