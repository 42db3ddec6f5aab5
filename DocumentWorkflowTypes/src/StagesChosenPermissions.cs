/*
 * Pairs a stage id with an employee id and holds no further logic.
 */
namespace DocumentWorkflow.Types
{
    // ReSharper disable once InconsistentNaming
    public class StagesChosenPermissions
    {
        public int StageId { get; set; }

        public int EmployeeId { get; set; }
    }
}
