using System.ComponentModel.DataAnnotations;

namespace DocumentWorkflow.Types
{
    /// <summary>
    /// One line of an XL trade document. Values are kept as set; nothing here recalculates or
    /// cross-checks them.
    /// </summary>
    public class ErpXLCommercialDocumentItem
    {
        /// <summary>
        /// Null jeżeli pozycja jest nowa (nie została zapisana w XL)
        /// </summary>
        public int? Id { get; set; }

        /// <summary>
        /// Pozycje numerowane są od 1 w coraz wyższych numerach.
        /// </summary>
        public int Position { get; set; }

        /// <summary>
        /// Pozycje mapowane od A. Używane w wyświetlaniu paczki. Nieużywane przez API!
        /// Zakres wartości: A-Z.
        /// </summary>
        public string MappedPosition { get; set; }

        [Compare("Produkt")]
        public ProductSummary Product { get; set; }

        [Compare("Ilość")]
        public decimal Quantity { get; set; }

        [Compare("Jednostka")]
        public UnitSummary Unit { get; set; }

        [Compare("Cena")]
        public decimal Price { get; set; }

        [Compare("Stawka VAT")]
        public Tax TaxRate { get; set; }

        /// <summary>
        /// Not derived from Quantity, Price or TaxRate here; changing those leaves both totals as
        /// they were.
        /// </summary>
        public decimal NetAmount { get; set; }

        public decimal GrossAmount { get; set; }

        /// <summary>
        /// Wszystkie typy CD (Bez magazynowych)
        /// Wartość ujemna - CD odpuszcza
        /// Wartość dodatnia - CD reklamuje
        /// </summary>
        public decimal CorrectionDocumentAmount { get; set; }
    }
}
