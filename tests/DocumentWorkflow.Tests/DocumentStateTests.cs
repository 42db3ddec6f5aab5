/*
 * Tests how a Document decides which of its controls become read-only, and how it gathers its
 * control list from sections or cards. Form builds a new or existing document with one section.
 * That section holds an int control filled from ERP, a plain int control, a multiline table with
 * one int column and an analytical description control. Each tries to call
 * ComputeReadOnlyForControls and then reads the flags back from the same control instances that
 * Form handed out.
 */
using System.Collections.Generic;
using System.Linq;
using DocumentWorkflow.Types;
using Xunit;

namespace DocumentWorkflow.Tests
{
    public class DocumentStateTests
    {
        /// <summary>
        /// Gives every control the same two variants: content confirmation is visible and editable,
        /// while integrity-and-accounts confirmation is visible but already ReadOnly. This lets the
        /// tests see whether locking reaches the variants as well.
        /// </summary>
        private static T Control<T>(T control) where T : WorkflowControl
        {
            control.ControlVariantsOptions = new List<ControlVariantOptions>
            {
                new ControlVariantOptions { DKOVariant = ControlVariant.ConfirmOfContent, Visible = true },
                new ControlVariantOptions { DKOVariant = ControlVariant.ConfirmOfIntegrityAndAccounts, Visible = true, ReadOnly = true }
            };
            return control;
        }

        private static Document Form(bool isNew, out IntWorkflowControl fromErp, out IntWorkflowControl own, out MultilineWorkflowControl table)
        {
            // Setting ErpDocumentControl is what makes this control count as filled from ERP; on a
            // new document it is the only one expected to lock.
            fromErp = Control(new IntWorkflowControl { ErpDocumentControl = new ErpDocumentWorkflowControl() });
            own = Control(new IntWorkflowControl());
            table = Control(new MultilineWorkflowControl());
            // The single int column's Enabled flag is how the tests see whether locking reaches a
            // table's columns.
            table.Columns.Add(new MultiLineControlColumn(ControlType.Int, false));
            var section = new DocumentControlsSection();
            // The description control is not returned through an out parameter, so tests look it
            // up again through document.Controls.
            foreach (var control in new WorkflowControl[] { fromErp, own, table, Control(new AnalyticalDescriptionControl()) })
                section.ControlsWithValue.Add(new WorkflowControlWithValue { Control = control });
            // isNew goes straight to the constructor: a new document starts editable, while a
            // non-new one is read-only unless it is at the user's stage.
            var document = new Document(isNew);
            document.Sections.Add(section);
            return document;
        }

        [Fact]
        public void NewDocumentLocksOnlyControlsFilledFromErp()
        {
            var document = Form(true, out var fromErp, out var own, out var table);
            Assert.False(document.Readonly());

            document.ComputeReadOnlyForControls(1);

            Assert.True(fromErp.ReadOnly);
            // Locking a control also locks every one of its variant options, including the one
            // that started editable.
            Assert.True(fromErp.ControlVariantsOptions.All(o => o.ReadOnly));
            Assert.False(own.ReadOnly || table.ReadOnly);
            // On an editable document the table column stays enabled. Only the content
            // confirmation term is enabled on the description, matching the one variant that was
            // not ReadOnly.
            Assert.True(table.Columns.Single().Enabled);
            var description = document.Controls.Select(c => c.Control).OfType<AnalyticalDescriptionControl>().Single();
            Assert.True(description.IsContentConfirmTermsEnabled);
            Assert.False(description.IsIntegrityAndAccountsConfirmTermsEnabled);
        }

        [Fact]
        public void DocumentOutsideUsersStageOrLockedOrInRepositoryLocksEveryControl()
        {
            // A document that is neither new nor at the user's stage reports IsReadonly, and
            // computing then locks every control and disables the table column.
            var other = Form(false, out _, out var own, out var table);
            Assert.True(other.IsReadonly);
            other.ComputeReadOnlyForControls(1);
            Assert.True(own.ReadOnly && table.ReadOnly);
            Assert.False(table.Columns.Single().Enabled);

            // The same non-new document becomes editable once IsUserStage is set.
            var userStage = Form(false, out _, out own, out _);
            userStage.IsUserStage = true;
            Assert.False(userStage.Readonly());
            userStage.ComputeReadOnlyForControls(1);
            Assert.False(own.ReadOnly);

            // A new document still locks everything when IsLocked is set, whether or not
            // IsRepository is also set, and likewise when an ApprovalStage is present.
            var locked = Form(true, out _, out own, out _);
            locked.IsLocked = true;
            locked.IsRepository = true;
            Assert.True(locked.Readonly());
            locked.ComputeReadOnlyForControls(1);
            Assert.True(own.ReadOnly);

            var lockedOutsideRepository = Form(true, out _, out own, out _);
            lockedOutsideRepository.IsLocked = true;
            lockedOutsideRepository.ComputeReadOnlyForControls(1);
            Assert.True(own.ReadOnly);

            var approval = Form(true, out _, out own, out _);
            approval.ApprovalStage = new StageSummary();
            approval.ComputeReadOnlyForControls(1);
            Assert.True(own.ReadOnly);
        }

        [Fact]
        public void CardsTakePrecedenceOverSections()
        {
            var document = Form(true, out _, out _, out _);
            // Form's single section holds four controls.
            Assert.Equal(4, document.Controls.Count);

            var hidden = new DocumentControlsSection { IsVisible = false };
            hidden.ControlsWithValue.Add(new WorkflowControlWithValue { Control = new TextWorkflowControl() });
            var card = new DocumentControlsCard { Sections = new List<DocumentControlsSection> { hidden } };
            // Once Cards is set, GetSectionsCompat and Controls read the card's sections instead
            // of Document.Sections, even though the card's only section is hidden.
            document.Cards = new List<DocumentControlsCard> { card };

            Assert.Same(hidden, document.GetSectionsCompat().Single());
            Assert.IsType<TextWorkflowControl>(document.Controls.Single().Control);
            // A card's visibility follows its sections: hidden while its only section is hidden,
            // visible once that section is shown.
            Assert.False(card.IsVisible());
            hidden.IsVisible = true;
            Assert.True(card.IsVisible());
        }
    }
}
