namespace DocumentWorkflow.Types
{
    public enum PayerType
    {
        /// <summary>
        /// These numbers are identifiers shared with the ERP side, not a sequence, so they must not
        /// be renumbered.
        /// </summary>
        Contractor = 32,// odbiorca
        Bank = 48,// bank
        Office = 4304,// Urząd Skarbowy
        Employee = 944// pracownik
    }
}
