namespace DocumentWorkflow.Types
{
    /// <summary>
    /// Typ pozycji noty memoriałowej
    /// </summary>
    public enum AccrualNotePositionType
    {
        /// <summary>
        /// Nieokreślony
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Przychód
        /// </summary>
        Income = 1,

        /// <summary>
        /// Rozchód
        /// </summary>
        Expenditure = 2,
    }
}
