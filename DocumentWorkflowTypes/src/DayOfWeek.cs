using System;

namespace DocumentWorkflow.Types
{
    /// <summary>
    /// Opisuje dni tygodnia w postaci flagi bitowej
    /// </summary>
    [Flags]
    public enum DayOfWeek
    {
        /// <summary>
        /// Poniedziałek
        /// </summary>
        Monday = 1,

        /// <summary>
        /// Wtorek
        /// </summary>
        Tuesday = 2,

        /// <summary>
        /// Środa
        /// </summary>
        Wednesday = 4,

        /// <summary>
        /// Czwartek
        /// </summary>
        Thursday = 8,

        /// <summary>
        /// Piątek
        /// </summary>
        Friday = 16,

        /// <summary>
        /// Sobota
        /// </summary>
        Saturday = 32,

        /// <summary>
        /// Niedziela
        /// </summary>
        Sunday = 64,
    }
}
