/*
 * Holds a workflow document's state for the client: its sections of controls, stage and permission
 * lists, workflow settings and flags for new, locked, user-stage and repository documents. Those
 * flags decide whether the document is read-only through Readonly(), which IsReadonly exposes.
 * ComputeReadOnlyForControls then uses that result to lock controls. The Controls property
 * flattens sections into one list of controls. Sections come from Cards when Cards is set,
 * otherwise from Sections.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace DocumentWorkflow.Types
{
    public class Document
    {
        /// <summary>
        /// Collections start empty, but Cards, People and ApprovalStage stay null, so
        /// GetSectionsCompat reads Sections until Cards is assigned.
        /// </summary>
        public Document(bool isNew)
        {
            this.IsNew = isNew;
            Sections = new List<DocumentControlsSection>();
            FlowStages = new List<StageSummary>();
            NextStages = new List<StageSummary>();
            StaticPermissions = new List<PermissionSummary>();
            DynamicPermissions = new List<PermissionSummary>();
            CurrentStageDynamicPermissions = new List<PermissionSummary>();
            CurrentStageChosenPermittedEmployees = new List<StagesChosenPermissions>();
            WorkflowSettings = new WorkflowSettings();
            SqlInitControlsErrors = new List<ControlNameAndErrorMessage>();
            Diagram = "[]";
            DateControlIdToDimensions = 0;
        }
        public IList<ControlNameAndErrorMessage> SqlInitControlsErrors { get; set; }

        /// <summary>
        /// When set, this takes precedence over Sections in GetSectionsCompat, even if it is empty.
        /// </summary>
        public IList<DocumentControlsCard> Cards { get; set; }
        public IList<DocumentControlsSection> Sections { get; set; }

        /// <summary>
        /// Rebuilt from GetSectionsCompat on every read and not serialized, so adding to the
        /// returned list does not change the document.
        /// </summary>
        [JsonIgnore]
        public List<WorkflowControlWithValue> Controls
        {
            get
            {
                return GetSectionsCompat().SelectMany(e => e.ControlsWithValue).ToList();
            }
        }

        public IList<StageSummary> FlowStages { get; set; }
        public IEnumerable<StageSummary> NextStages { get; set; }
        public int? SelectedNextStageId { get; set; }
        public IEnumerable<PermissionSummary> DynamicPermissions { get; set; }
        public IEnumerable<PermissionSummary> StaticPermissions { get; set; }
        public IEnumerable<PermissionSummary> CurrentStageDynamicPermissions { get; set; }
        public IList<StagesChosenPermissions> CurrentStageChosenPermittedEmployees { get; set; }
        public IList<EmployeeSummary> People { get; set; }
        public StageSummary ApprovalStage { get; set; }
        public WorkflowSettings WorkflowSettings { get; set; }

        public bool IsNew { get; private set; }

        public string Diagram { get; set; }
        public string Number { get; set; }
        public DateTime? CreateDate { get; set; }
        public bool CanReturnToPreviousStage { get; set; }
        public bool IsApproved { get; set; }
        public bool BlockPropagation { get; set; }
        public bool IsUserStage { get; set; }
        public bool NextStagesAvailable { get; set; }
        public int? OwnerId { get; set; }

        public string Warning { get; set; }

        /// <summary>
        /// Always agrees with Readonly(), which it wraps.
        /// </summary>
        public bool IsReadonly
        {
            get { return Readonly(); }
        }
        
        public int? DateControlIdToDimensions { get; set; }

        public bool IsUserStagePermission { get; set; }

        public bool PermittedAsAdminOrObserver { get; set; }
        public bool IsMultiCompanyMode { get; set; }

        public bool ShowCompanySelectionModalWindow { get; set; }

        public ErpSystem? ErpSystemAsGenericCompany { get; set; }

        public string DocumentUnfrozenBy { get; set; }
        public string DocumentUnfreezeDate { get; set; }

        public int ParentDocumentId { get; set; }
        public int AttachmentControlIdToOpen { get; set; }

        public bool IsLocked { get; set; }
        public LockedDocumentInfo LockedDocumentInfo { get; set; }

        public IdWithName DocumentCompany { get; set; }

        /// <summary>
        /// A new document or one on the user's stage is editable unless locked. For example,
        /// IsNew=false and IsUserStage=false gives true, and IsLocked=true gives true in every
        /// case.
        /// </summary>
        public bool Readonly()
        {
            return (!IsNew && !IsUserStage) || IsLocked;
        }

        /// <summary>
        /// The confirm-terms flags are computed before any locking below, so they reflect variant
        /// options as configured rather than the locks this method adds.
        /// </summary>
        public void ComputeReadOnlyForControls(int companyId)
        {
            IEnumerable<WorkflowControl> controls = Enumerable.Empty<WorkflowControl>();

            if (!IsReadonly)
            {
                // Only the first analytical description control found is updated; others are left
                // as they are.
                var analyticalDescriptionControl =
                    this.Controls.Select(e => e.Control).OfType<AnalyticalDescriptionControl>().FirstOrDefault();
                if (analyticalDescriptionControl != null)
                {
                    // Each flag is true only if some variant option of that kind is both visible
                    // and not read-only.
                    analyticalDescriptionControl.IsContentConfirmTermsEnabled = analyticalDescriptionControl.ControlVariantsOptions
                        .Any(cvo => cvo.DKOVariant.Equals(ControlVariant.ConfirmOfContent)
                    && cvo.Visible
                    && !cvo.ReadOnly);
                    analyticalDescriptionControl.IsIntegrityAndAccountsConfirmTermsEnabled = analyticalDescriptionControl.ControlVariantsOptions
                        .Any(cvo => cvo.DKOVariant.Equals(ControlVariant.ConfirmOfIntegrityAndAccounts)
                        && cvo.Visible
                        && !cvo.ReadOnly);
                }
            }

            // In every branch except the editable, unlocked case, all controls are locked.
            // Example: IsNew=true, IsUserStage=false, IsLocked=false, no ApprovalStage reaches the
            // middle branch and locks only ERP-bound controls.
            if ((IsRepository && IsReadonly) || ApprovalStage != null)
            {
                controls = Controls.Select(e => e.Control);
            }
            else
            {
                // On an editable document only controls bound to an ERP document field are locked,
                // because those values come from the ERP system; a lock makes it read-only.
                if ((IsUserStage || IsNew) && !IsLocked)
                {
                    controls =
                        Controls.Select(e => e.Control)
                            .OfType<SimpleWorkflowControl>()
                            .Where(e => e.ErpDocumentControl != null);

                }
                else
                {
                    controls = Controls.Select(e => e.Control);
                }
            }

            // Locking goes beyond the control itself: its variant options become read-only too,
            // and multiline controls also have their columns disabled.
            foreach (WorkflowControl ctrl in controls)
            {
                ctrl.ReadOnly = true;
                foreach (var cvo in ctrl.ControlVariantsOptions)
                {
                    cvo.ReadOnly = true;
                }
                // The cast relies on the Multiline control type always being a
                // MultilineWorkflowControl.
                if (ctrl.GetControlType() == ControlType.Multiline)
                {
                    foreach (var mlc in ((MultilineWorkflowControl)ctrl).Columns)
                        mlc.Enabled = false;
                }
            }
        }

        public bool IsRepository { get; set; }

        public int WorkflowId { get; set; }

        /// <summary>
        /// Cards are flattened in order, with each card's sections in turn.
        /// </summary>
        public IEnumerable<DocumentControlsSection> GetSectionsCompat()
        {
            return Cards == null ? Sections : Cards.SelectMany(s => s.Sections);
        }
    }
}
