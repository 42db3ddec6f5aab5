/*
 * Checks that every WorkflowControl subclass survives conversion into a ControlEntity record and
 * back. RoundTrip fills the settings common to all controls, builds the entity, and checks that
 * DKO_DCTId holds the control's type number. It then casts the entity back and compares the common
 * settings, after which each case compares the settings of its own type. A last test covers a
 * hidden control and a record whose type number matches no control.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using DocumentWorkflow.Types;
using Xunit;

namespace DocumentWorkflow.Tests
{
    public class ControlRecordTests
    {
        /// <summary>
        /// Returns the control read back, typed as T, so callers can check type-specific settings.
        /// Assert.IsType fails first if the subclass differs.
        /// </summary>
        private static T RoundTrip<T>(T control) where T : WorkflowControl
        {
            // Visible is always set true here, so the false case is covered by the last test.
            control.Id = 40;
            control.Name = "pole";
            control.DisplayName = "Pole";
            control.Position = 3;
            control.Color = 0xFF00FFu;
            control.Visible = true;
            control.IsRequired = 1;
            control.ShowInList = 1;
            control.ControlPositionedInNewLine = true;

            var entity = new ControlEntity(control);
            // The last test expects a record whose type number matches no control to throw when
            // converted back.
            Assert.Equal((int)control.GetControlType(), entity.DKO_DCTId);
            var back = (WorkflowControl)entity;

            // The conversion back must rebuild the same subclass, not a plain WorkflowControl.
            Assert.IsType<T>(back);
            // Boxed values are equal only when their types match, so the expected array also fixes
            // the property types: uint Color, byte IsRequired and int ShowInList. Guid is not set
            // by the test, so whatever value the control already holds must come back unchanged.
            Assert.Equal(new object[] { 40, control.Guid, "pole", "Pole", 3, 0xFF00FFu, true, (byte)1, 1, true },
                new object[] { back.Id, back.Guid, back.Name, back.DisplayName, back.Position, back.Color, back.Visible, back.IsRequired, back.ShowInList, back.ControlPositionedInNewLine });
            return (T)back;
        }

        [Fact]
        public void EveryControlTypeKeepsItsSettingsThroughTheRecord()
        {
            // Related controls travel with the record, but only their Id and RelationId are
            // compared.
            var relations = new ObservableCollection<RelatedWorkflowControl> { new RelatedWorkflowControl { Id = 7, RelationId = 70 } };
            var integer = RoundTrip(new IntWorkflowControl
            {
                ColumnName = "kol", SqlQuery = "select 1", InitType = WorkflowControlInitType.SqlQuery, InitSqlCompanyId = 2,
                IsInitiatedEveryTime = true, RelatedControls = relations, ValueExpression = "[a]+1",
                ExpressionEngineType = ExpressionEngineType.CsScript, CsScriptUserChange = "user();", InitOrder = 2, IsInit = true
            });
            Assert.Equal(new object[] { "kol", "select 1", WorkflowControlInitType.SqlQuery, 2, true, "[a]+1", ExpressionEngineType.CsScript, "user();", 2, true },
                new object[] { integer.ColumnName, integer.SqlQuery, integer.InitType, integer.InitSqlCompanyId, integer.IsInitiatedEveryTime, integer.ValueExpression, integer.ExpressionEngineType, integer.CsScriptUserChange, integer.InitOrder, integer.IsInit });
            Assert.Equal(new[] { 7 }, integer.RelatedControls.Select(r => r.Id));
            Assert.Equal(new[] { 70 }, integer.RelatedControls.Select(r => r.RelationId));

            Assert.Equal(3, RoundTrip(new RealWorkflowControl { NumberDecimal = 3 }).NumberDecimal);
            Assert.Equal(4, RoundTrip(new DecimalWorkflowControl { NumberDecimal = 4 }).NumberDecimal);
            Assert.True(RoundTrip(new DateTimeWorkflowControl { DateAndTime = true }).DateAndTime);

            var list = RoundTrip(new ListWorkflowControl
            {
                ComboType = ComboType.Search, IsSearchForAnyStringModeEnabled = true,
                InitIdentifierType = WorkflowControlIdentifierType.Text,
                Values = new ObservableCollection<ListControlValue> { new ListControlValue { Id = 1, Name = "A" }, new ListControlValue { Id = 2, Name = "B", IsDefault = true } }
            });
            // Each value is flattened to Id, Name and IsDefault, for example "2B True". Value A
            // was built without IsDefault and must come back False, and the order of the values
            // must stay the same.
            Assert.Equal(new[] { "1A False", "2B True" }, list.Values.Select(v => v.Id + v.Name + " " + v.IsDefault));
            Assert.Equal(ComboType.Search, list.ComboType);
            Assert.True(list.IsSearchForAnyStringModeEnabled);
            Assert.Equal(WorkflowControlIdentifierType.Text, list.InitIdentifierType);

            var attachment = RoundTrip(new AttachmentWorkflowControl { AttachmentVersioning = true, DocumentsManagerAsSource = true, CompanyId = 5, IsMappingToErpXl = true });
            Assert.True(attachment.AttachmentVersioning && attachment.DocumentsManagerAsSource && attachment.IsMappingToErpXl);
            Assert.Equal(5, attachment.CompanyId);

            var erpDocument = RoundTrip(new ErpDocumentWorkflowControl { Type = 2033, CompanyId = 6 });
            Assert.Equal(new[] { 2033, 6 }, new[] { erpDocument.Type, erpDocument.CompanyId });
            Assert.Equal(7, RoundTrip(new ErpContractorWorkflowControl { CompanyId = 7 }).CompanyId);
            Assert.Equal(8, RoundTrip(new ErpArticleWorkflowControl { CompanyId = 8 }).CompanyId);

            var text = RoundTrip(new TextWorkflowControl { MaxLength = 200, MultiLine = 4, ScrollBars = ScrollBarsType.Vertical });
            Assert.Equal(new object[] { 200, 4, ScrollBarsType.Vertical }, new object[] { text.MaxLength, text.MultiLine, text.ScrollBars });

            // Types with no settings of their own are still round-tripped, which checks their type
            // number and the common settings.
            RoundTrip(new BoolWorkflowControl());
            RoundTrip(new LabelWorkflowControl());
            RoundTrip(new SeparatorWorkflowControl());
            RoundTrip(new RelatedDocumentsControl());
            RoundTrip(new AnalyticalDescriptionDocumentControl());
            RoundTrip(new DocumentOwnerControl());
            RoundTrip(new UrlWorkflowControl());

            var description = RoundTrip(new AnalyticalDescriptionControl
            {
                Type = 1521, AdditionalParameter = 9, WorkMode = AnalyticalDescriptionControl.WorkModeType.ForElement,
                CanGenerateWithoutAD = true, CompanyId = 3, ERPDepartmentId = 11, StaysInRelatedHistory = true
            });
            Assert.Equal(new object[] { 1521, 9, AnalyticalDescriptionControl.WorkModeType.ForElement, true, 3, 11, true },
                new object[] { description.Type, description.AdditionalParameter, description.WorkMode, description.CanGenerateWithoutAD, description.CompanyId, description.ERPDepartmentId, description.StaysInRelatedHistory });

            var documents = RoundTrip(new WorkflowDocumentsControl { ShowOnlyActiveDocuments = 1, DontCloseDocumentDialogAfterSave = true });
            Assert.Equal(1, documents.ShowOnlyActiveDocuments);
            Assert.True(documents.DontCloseDocumentDialogAfterSave);

            var action = RoundTrip(new CustomActionControl
            {
                ExecutableFile = "a.exe", ExecutableIISFile = "b.exe", DMSStoredProcedure = "dms_proc", ERPStoredProcedure = "erp_proc",
                CsScriptName = "s", CsScriptUser = "u();", CsScriptHosting = 2, CanNotify = true, ConfirmMessage = "OK?",
                CompanyId = 4, AskBeforeExecute = true, SaveBeforeExecute = true
            });
            // CsScriptHosting is written as (byte)2 because boxed values of different types never
            // compare equal.
            Assert.Equal(new object[] { "a.exe", "b.exe", "dms_proc", "erp_proc", "s", "u();", (byte)2, true, "OK?", 4, true, true },
                new object[] { action.ExecutableFile, action.ExecutableIISFile, action.DMSStoredProcedure, action.ERPStoredProcedure, action.CsScriptName, action.CsScriptUser, action.CsScriptHosting, action.CanNotify, action.ConfirmMessage, action.CompanyId, action.AskBeforeExecute, action.SaveBeforeExecute });

            Assert.Equal("Tytuł", RoundTrip(new MessageControl { Title = "Tytuł" }).Title);
            var table = RoundTrip(new MultilineWorkflowControl { RowsCount = 5, HideRowAdding = true, HideRowRemoving = true });
            Assert.Equal(5, table.RowsCount);
            Assert.True(table.HideRowAdding && table.HideRowRemoving);
        }

        [Fact]
        public void HiddenControlLoadsBackHiddenAndUnknownTypeThrows()
        {
            // The only check of Visible false, since RoundTrip always sets it true.
            var hidden = (WorkflowControl)new ControlEntity(new IntWorkflowControl { Visible = false });
            Assert.False(hidden.Visible);
            // Assert.Throws matches the exact type, so the conversion must throw System.Exception
            // itself, not a subclass of it.
            Assert.Throws<Exception>(() => (WorkflowControl)new ControlEntity { DKO_DCTId = 99 });
        }
    }
}
