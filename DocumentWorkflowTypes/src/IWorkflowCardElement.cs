namespace DocumentWorkflow.Types
{
    /// <summary>
    /// Jeden z możliwych elementów (karta, sekcja, kontrolka) karty opisującej złozona z elementów workflow (np karta zatwierdzenia faktury)
    /// </summary>
    public interface IWorkflowCardElement
    {
        int Id { get; set; }

        int Position { get; set; }
    }
}
