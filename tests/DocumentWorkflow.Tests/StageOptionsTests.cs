/*
 * Checks the option objects that a stage builds for its controls and sections, together with the
 * rules of Stage and of the permission types. The tests cover how Visible, ReadOnly and Required
 * constrain one another and which control kinds and variants start hidden or hide a switch. They
 * also cover how a section's three-state values spread to its controls, and the defaults and
 * limits that Stage applies to its settings.
 */
using System.Collections.Generic;
using System.Linq;
using DocumentWorkflow.Types;
using Xunit;

namespace DocumentWorkflow.Tests
{
    public class StageOptionsTests
    {
        [Fact]
        public void ControlOptionsKeepVisibleReadOnlyAndRequiredConsistent()
        {
            var options = new StageControlOptions(new IntWorkflowControl { DisplayName = "Kwota" });
            Assert.True(options.Visible);
            Assert.Equal("Kwota", options.Name);

            options.Visible = false;
            // Setting Required on a hidden control is expected to make it visible, and ReadOnly
            // and Required exclude each other, so turning one on turns the other off.
            options.Required = true;
            Assert.True(options.Visible && options.Required && !options.ReadOnly);
            options.ReadOnly = true;
            Assert.True(options.Visible && options.ReadOnly && !options.Required);
            // Hiding the control again is expected to clear both ReadOnly and Required.
            options.Visible = false;
            Assert.False(options.ReadOnly || options.Required);

            options.InitOrder = 4;
            // InitOrder is kept only while Init is on; switching Init off resets it to 0.
            options.Init = true;
            Assert.Equal(4, options.InitOrder);
            options.Init = false;
            Assert.Equal(0, options.InitOrder);
        }

        [Fact]
        public void VariantsDecideStartVisibilityAndWhichFlagsShow()
        {
            // Controls in the ERP document, contractor and article variants start hidden, and a
            // control in the MapToErpControl variant also hides its ReadOnly and Required
            // switches.
            Assert.False(new StageControlOptions(new ErpDocumentWorkflowControl(), ControlVariant.ERPDocument).Visible);
            Assert.False(new StageControlOptions(new ErpContractorWorkflowControl(), ControlVariant.ERPContract).Visible);
            Assert.False(new StageControlOptions(new ErpArticleWorkflowControl(), ControlVariant.ERPArticle).Visible);
            var mapped = new StageControlOptions(new IntWorkflowControl(), ControlVariant.MapToErpControl);
            Assert.False(mapped.Visible || mapped.ShowReadOnly || mapped.ShowRequired);
            Assert.True(new StageControlOptions(new AnalyticalDescriptionControl(), ControlVariant.ConfirmOfContent).Visible);

            // ShowInit is expected only when the control has an InitType such as SqlQuery or
            // CsScript and the variant is not Generate. A label offers no ReadOnly switch and a
            // related-documents control offers no Required switch.
            Assert.False(new StageControlOptions(new LabelWorkflowControl()).ShowReadOnly);
            Assert.False(new StageControlOptions(new RelatedDocumentsControl()).ShowRequired);
            Assert.True(new StageControlOptions(new IntWorkflowControl { InitType = WorkflowControlInitType.SqlQuery }).ShowInit);
            Assert.True(new StageControlOptions(new ErpArticleWorkflowControl { InitType = WorkflowControlInitType.CsScript }).ShowInit);
            Assert.False(new StageControlOptions(new IntWorkflowControl { InitType = WorkflowControlInitType.SqlQuery }, ControlVariant.Generate).ShowInit);
            Assert.False(new StageControlOptions(new IntWorkflowControl()).ShowInit);
        }

        [Fact]
        public void SectionOptionsSetTheirControlsAndReportMixedAsNull()
        {
            var section = new StageSectionOptions(new WorkflowSection { Name = "Dane" });
            var amount = new StageControlOptions(new IntWorkflowControl());
            var label = new StageControlOptions(new LabelWorkflowControl());
            section.ControlsOptions.Add(amount);
            section.ControlsOptions.Add(label);
            Assert.Equal("Dane", section.Name);
            Assert.True(section.Visible);

            // Section values are aggregates over the controls: with one control visible and one
            // hidden, Visible reads null, the mixed state.
            label.Visible = false;
            Assert.Null(section.Visible);
            // Setting ReadOnly on the section reaches the amount control but leaves the label
            // false, and the section still reads true, so the label does not count toward the
            // aggregate.
            section.ReadOnly = true;
            Assert.True(amount.ReadOnly);
            Assert.False(label.ReadOnly);
            Assert.True(section.ReadOnly);
            // Required on the section turns on Required for the amount control and clears its
            // ReadOnly, so the rule that the two exclude each other still holds for each control.
            section.Required = true;
            Assert.True(amount.Required && !label.Required && !amount.ReadOnly);
            // Assigning null to Visible is expected to hide the controls, after which the section
            // reads false and their Required is cleared.
            section.Visible = null;
            Assert.False(section.Visible);
            Assert.False(amount.Required);
            Assert.False(section.ShowInit);
        }

        [Fact]
        public void StageSettingsFollowTheirRules()
        {
            // Stage corrects out-of-range input: a null colour becomes #FFFFFF, a time limit of 0
            // minutes becomes 1, and Id -1 gives an empty stage that cannot be removed.
            var stage = new Stage { StageColor = null, TaskRealisationTimeLimitMinutes = 0, Id = -1 };
            Assert.Equal("#FFFFFF", stage.StageColor);
            Assert.Equal(1, stage.TaskRealisationTimeLimitMinutes);
            Assert.True(stage.IsEmpty && !stage.CanRemove);
            Assert.True(stage.AdditionalPermissions);
            Assert.Equal(0, stage.PropagateAfterTimeUnit);

            stage.AllowChangeTaskRealisationTimeLimitOnPreviousStage = true;
            // Designation 1 is expected to make this the first stage, which keeps
            // AllowChangeTaskRealisationTimeLimitOnPreviousStage off even though it was just set.
            stage.Designation = 1;
            Assert.False(stage.AllowChangeTaskRealisationTimeLimitOnPreviousStage || stage.IsNotFirstStage);

            stage.SendReminderEmail = true;
            stage.SendEmailAboutOutstandings = true;
            // Turning the time limit off is expected to switch off the reminder and
            // outstanding-task e-mails as well.
            stage.TaskRealisationTimeLimit = false;
            Assert.False(stage.SendReminderEmail || stage.SendEmailAboutOutstandings);

            stage.PropagateToStageId = 3;
            Assert.Equal(3, stage.PropagateToStageId);
            // Assigning PropagateToStage replaces the id set before it with the assigned stage's
            // Id.
            stage.PropagateToStage = new Stage { Id = 5 };
            Assert.Equal(5, stage.PropagateToStageId);

            var changed = new List<string>();
            stage.PropertyChanged += (s, e) => changed.Add(e.PropertyName);
            stage.SendEmailSkipWorkOff = true;
            stage.SendEmailToObserverSkipWorkOff = true;
            Assert.Equal(new[] { "SendEmailSkipWorkOff", "SendEmailToObserverSkipWorkOff" }, changed);

            // A stage with a name sets both DefaultStageId and DefaultStageName; the second,
            // nameless stage with Id 7 is expected to leave DefaultStage and DefaultStageId null.
            stage.DefaultStage = new Stage { Id = 6, Name = "Akceptacja" };
            Assert.Equal(6, stage.DefaultStageId);
            Assert.Equal("Akceptacja", stage.DefaultStageName);
            stage.DefaultStage = new Stage { Id = 7 };
            Assert.Null(stage.DefaultStage);
            Assert.Null(stage.DefaultStageId);
        }

        [Fact]
        public void PermissionKeepsNameAndCompanyThroughItsRecord()
        {
            // The Permission is held as a PermissionEntity and read back as a PermissionSummary by
            // assignment, and every field is expected to survive. A record built with only
            // TypeAccess, which is the subject type as an int, is expected to give CompanyId 1.
            PermissionEntity entity = new Permission { Type = SubjectType.Department, ItemId = 4, ItemName = "Jan", CompanyId = 2, NextStageId = 9 };
            Assert.Null(entity.DCPId);
            PermissionSummary summary = entity;
            Assert.Equal(new object[] { SubjectType.Department, 4, "Jan", 2, 9 },
                new object[] { summary.Type, summary.ItemId, summary.ItemName, summary.CompanyId, summary.NextStageId });
            PermissionSummary defaultCompany = new PermissionEntity { TypeAccess = (int)SubjectType.Employee };
            Assert.Equal(1, defaultCompany.CompanyId);
        }
    }
}
