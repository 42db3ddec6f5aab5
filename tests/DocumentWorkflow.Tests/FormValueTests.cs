/*
 * Tests the workflow control value types. It covers how a control and its value become a
 * ControlToSaveEntity record, how change notification follows the attached value, and how each
 * value type reports HasValue, AreEquals and its text. It also covers how DocumentUtils turns a
 * form into name-value pairs for scripts and SQL and picks out required controls that still lack a
 * value. With gives every control Id 12 and a name, so save records can be checked against that id
 * and pairs against the name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DocumentWorkflow.Types;
using Xunit;

namespace DocumentWorkflow.Tests
{
    public class FormValueTests
    {
        private static WorkflowControlWithValue With(WorkflowControl control, WorkflowControlValue value, string name = "pole")
        {
            control.Id = 12;
            control.Name = name;
            return new WorkflowControlWithValue { Control = control, Value = value };
        }

        private static ControlToSaveEntity Save(WorkflowControl control, WorkflowControlValue value)
        {
            // This return compiles only through a conversion from WorkflowControlWithValue to
            // ControlToSaveEntity; that conversion builds the save record the tests inspect.
            return With(control, value);
        }

        [Fact]
        public void FilledFormGivesSaveRecordForEachValueType()
        {
            // The control's Id becomes DKO_Id, and each value type lands in its own column: ints
            // in ValueInt, booleans in ValueInt as 1 or 0 (null when unset), reals in ValueReal.
            Assert.Equal(12, Save(new IntWorkflowControl(), new IntWorkflowControlValue { Value = 5 }).DKO_Id);
            Assert.Equal(5, Save(new IntWorkflowControl(), new IntWorkflowControlValue { Value = 5 }).ValueInt);
            Assert.Equal(1, Save(new BoolWorkflowControl(), new BoolWorkflowControlValue { Value = true }).ValueInt);
            Assert.Equal(0, Save(new BoolWorkflowControl(), new BoolWorkflowControlValue { Value = false }).ValueInt);
            Assert.Null(Save(new BoolWorkflowControl(), new BoolWorkflowControlValue()).ValueInt);
            Assert.Equal(2.5f, Save(new RealWorkflowControl(), new RealWorkflowControlValue { Value = 2.5f }).ValueReal);
            // Decimals are saved rounded to two places with the midpoint going up, so 1.005 is
            // stored as 1.01 rather than 1.00.
            Assert.Equal(1.01m, Save(new DecimalWorkflowControl(), new DecimalWorkflowControlValue { Value = 1.005m }).ValueDecimal);
            Assert.Equal(new DateTime(2026, 3, 1), Save(new DateTimeWorkflowControl(), new DateTimeWorkflowControlValue { Value = new DateTime(2026, 3, 1) }).ValueDate);
            Assert.Equal("tekst", Save(new TextWorkflowControl(), new TextWorkflowControlValue { Value = "tekst" }).ValueString);

            // Reference values split into an id column and a text column: an ERP document into
            // GIDId and Number, a contractor or article into ValueInt and ValueString.
            var document = Save(new ErpDocumentWorkflowControl(), new ErpDocumentWorkflowControlValue { Id = 99, Number = "FZ/1" });
            Assert.Equal(new object[] { 99, "FZ/1" }, new object[] { document.GIDId, document.Number });
            var contractor = Save(new ErpContractorWorkflowControl(), new ContractorWorkflowControlValue { Id = 3, Name = "ACME" });
            Assert.Equal(new object[] { 3, "ACME" }, new object[] { contractor.ValueInt, contractor.ValueString });
            var article = Save(new ErpArticleWorkflowControl(), new ArticleWorkflowControlValue { Id = 4, Name = "Śruba" });
            Assert.Equal(new object[] { 4, "Śruba" }, new object[] { article.ValueInt, article.ValueString });

            // A list value stores its Id in ValueListPos, its StringId in ValueListPosStr and its
            // Name in ValueString, and the control's ObserverModeUsed is copied across. A null
            // value leaves all three empty.
            var list = Save(new ListWorkflowControl { ObserverModeUsed = true },
                new ListWorkflowControlValue { Value = new ListControlValue { Id = 2, Name = "B", StringId = "b" } });
            Assert.Equal(new object[] { 2, "b", "B", true }, new object[] { list.ValueListPos, list.ValueListPosStr, list.ValueString, list.ObserverModeUsed });
            var emptyList = Save(new ListWorkflowControl(), null);
            Assert.Equal(new object[] { null, null, null }, new object[] { emptyList.ValueListPos, emptyList.ValueListPosStr, emptyList.ValueString });

            var owner = Save(new DocumentOwnerControl(), new DocumentOwnerControlValue { Value = new EmployeeSummary { Id = 8, Name = "Jan" } });
            Assert.Equal(new object[] { 8, "Jan" }, new object[] { owner.ValueInt, owner.ValueString });
            // The analytical description value writes DocumentNumber to both ValueString and
            // Number, and a URL value puts the URL in ValueString and the display text in Number.
            var description = Save(new AnalyticalDescriptionControl(),
                new AnalyticalDescriptionWorkflowControlValue { Id = 6, DocumentId = 60, DocumentNumber = "FZ/2" });
            Assert.Equal(new object[] { 6, 60, "FZ/2", "FZ/2" }, new object[] { description.ValueInt, description.GIDId, description.ValueString, description.Number });
            var url = Save(new UrlWorkflowControl(), new UrlWorkflowControlValue { Url = "http://dms.test/", DisplayText = "DMS" });
            Assert.Equal(new object[] { "http://dms.test/", "DMS" }, new object[] { url.ValueString, url.Number });
        }

        [Fact]
        public void OnlyTheCurrentValuesChangeReachesTheControl()
        {
            var first = new IntWorkflowControlValue();
            var control = With(new IntWorkflowControl(), first);
            var raised = 0;
            control.ValueChanged += (s, e) => raised++;

            // Setting the same value twice raises ValueChanged only once, so the event fires only
            // on an actual change.
            first.Value = 1;
            first.Value = 1;
            Assert.Equal(1, raised);

            var second = new IntWorkflowControlValue();
            // Once the control's Value is replaced, the old value's changes stop reaching the
            // control and the new value's changes do.
            control.Value = second;
            first.Value = 2;
            Assert.Equal(1, raised);
            second.Value = 3;
            Assert.Equal(2, raised);
        }

        [Fact]
        public void ValuesTellWhetherTheyAreSetEqualAndTheirText()
        {
            // An unset int has no value and prints 0, yet is not equal to an int set to 0, so
            // equality also counts whether a value was set. An int and a decimal both holding 4
            // are not equal.
            Assert.False(new IntWorkflowControlValue().HasValue());
            Assert.Equal("0", new IntWorkflowControlValue().ToString());
            Assert.False(new IntWorkflowControlValue().AreEquals(new IntWorkflowControlValue { Value = 0 }));
            Assert.True(new IntWorkflowControlValue { Value = 4 }.AreEquals(new IntWorkflowControlValue { Value = 4 }));
            Assert.False(new IntWorkflowControlValue { Value = 4 }.AreEquals(new DecimalWorkflowControlValue { Value = 4 }));

            // Reals print with a dot and at least one decimal place, so an unset real prints 0.0,
            // and two unset reals are equal.
            Assert.Equal("2.5", new RealWorkflowControlValue { Value = 2.5f }.ToString());
            Assert.Equal("0.0", new RealWorkflowControlValue().ToString());
            Assert.True(new RealWorkflowControlValue().AreEquals(new RealWorkflowControlValue()));
            // Decimals print rounded to two places, so -2.345 becomes -2.35, and they compare
            // after the same rounding, so 1.004 equals 1.
            Assert.Equal("-2.35", new DecimalWorkflowControlValue { Value = -2.345m }.ToString());
            Assert.True(new DecimalWorkflowControlValue { Value = 1.004m }.AreEquals(new DecimalWorkflowControlValue { Value = 1m }));

            // An empty string counts as no value and equals an unset text, but text comparison is
            // case-sensitive.
            Assert.False(new TextWorkflowControlValue { Value = "" }.HasValue());
            Assert.True(new TextWorkflowControlValue { Value = "" }.AreEquals(new TextWorkflowControlValue()));
            Assert.False(new TextWorkflowControlValue { Value = "a" }.AreEquals(new TextWorkflowControlValue { Value = "A" }));

            // Booleans print -1 when unset, then 0 and 1, and unset is not equal to false. Two
            // unset dates are equal and print an empty string.
            Assert.Equal(new[] { "-1", "0", "1" }, new bool?[] { null, false, true }.Select(b => new BoolWorkflowControlValue { Value = b }.ToString()));
            Assert.False(new BoolWorkflowControlValue().AreEquals(new BoolWorkflowControlValue { Value = false }));
            Assert.True(new DateTimeWorkflowControlValue().AreEquals(new DateTimeWorkflowControlValue()));
            Assert.Equal("", new DateTimeWorkflowControlValue().ToString());

            // A list value with an Id but no Name counts as unset and prints nothing; list values
            // compare by Id alone, ignoring Name.
            var placeholder = new ListWorkflowControlValue { Value = new ListControlValue { Id = 5 } };
            Assert.False(placeholder.HasValue());
            Assert.Equal("", placeholder.ToString());
            Assert.True(new ListWorkflowControlValue { Value = new ListControlValue { Id = 5, Name = "x" } }
                .AreEquals(new ListWorkflowControlValue { Value = new ListControlValue { Id = 5, Name = "y" } }));
            Assert.False(new ListWorkflowControlValue().AreEquals(new ListWorkflowControlValue { Value = new ListControlValue { Id = 5, Name = "y" } }));

            // Contractors also compare by Id only, and an unset article differs from one with Id
            // 1.
            Assert.True(new ContractorWorkflowControlValue { Id = 1, Name = "a" }.AreEquals(new ContractorWorkflowControlValue { Id = 1, Name = "b" }));
            Assert.False(new ArticleWorkflowControlValue().AreEquals(new ArticleWorkflowControlValue { Id = 1 }));
            // An ERP document value counts as set through IdText alone, and the typed variant also
            // compares Type. A URL value with only Url set reports no value.
            Assert.True(new ErpDocumentWorkflowControlValue { IdText = "X1" }.HasValue());
            Assert.False(new ErpDocumentWorkflowControlValueWithType { Id = 1, Type = 2033 }.AreEquals(new ErpDocumentWorkflowControlValueWithType { Id = 1, Type = 1521 }));
            Assert.False(new UrlWorkflowControlValue { Url = "http://dms.test/" }.HasValue());
            Assert.Equal("", new MessageControlValue().ToString());
            // A custom action has a value once its script result is set, and a new documents value
            // has none.
            Assert.True(new CustomActionControlValue { CsScriptResult = "ok" }.HasValue());
            Assert.False(new WorkflowDocumentsControlValue().HasValue());
        }

        [Fact]
        public void FormValuesForScriptsAndSql()
        {
            // The names make each naming rule visible in the output, and the last three entries
            // carry a null value to show what unset controls produce.
            var controls = new List<WorkflowControlWithValue>
            {
                With(new IntWorkflowControl(), new IntWorkflowControlValue { Value = 7 }, "ilosc"),
                With(new TextWorkflowControl(), new TextWorkflowControlValue { Value = "abc" }, "opis"),
                With(new DateTimeWorkflowControl(), new DateTimeWorkflowControlValue { Value = new DateTime(2026, 5, 4, 13, 14, 15) }, "data"),
                With(new DateTimeWorkflowControl { DateAndTime = true }, new DateTimeWorkflowControlValue { Value = new DateTime(2026, 5, 4, 13, 14, 15) }, "czas"),
                With(new DateTimeWorkflowControl(), new DateTimeWorkflowControlValue(), "brak"),
                With(new BoolWorkflowControl(), new BoolWorkflowControlValue { Value = true }, "flaga"),
                With(new ListWorkflowControl(), new ListWorkflowControlValue { Value = new ListControlValue { Id = 3, Name = "C" } }, "lista"),
                With(new ErpDocumentWorkflowControl { Type = 2033 }, new ErpDocumentWorkflowControlValue { Id = 77, Number = "FS/1" }, "dok"),
                With(new ErpContractorWorkflowControl(), new ContractorWorkflowControlValue(), "knt"),
                With(new CustomActionControl(), new CustomActionControlValue { ExecutableFileResult = 1, ExecutableIISFileResult = 2, CsScriptResult = "ok" }, "akcja"),
                With(new DateTimeWorkflowControl(), null, "pusta"),
                With(new ErpArticleWorkflowControl(), null, "tow"),
                With(new CustomActionControl(), null, "akcja2")
            };

            // Output follows control type rather than input order, so the null date and the null
            // article sit beside the other dates and references. Lists add _id, _VALUE and _MODE
            // pairs, references add _GIDNUMER and _GIDTYP, and custom actions add one pair per
            // result source. Text and dates are quoted, date-only controls use yyyy-MM-dd,
            // DateAndTime controls add HH:mm:ss, and missing values print NULL. An ERP document's
            // number is not quoted, and an unset reference keeps a fixed _GIDTYP with a NULL
            // number and empty text.
            var quoted = DocumentUtils.PrepareControlsNameWithValuesCollection(controls).Select(c => c.ToString()).ToList();
            Assert.Equal(new[]
            {
                "ilosc - 7", "opis - 'abc'", "data - '2026-05-04'", "czas - '2026-05-04 13:14:15'", "brak - NULL", "pusta - NULL", "flaga - 1",
                "lista_id - 3", "lista_VALUE - 'C'", "lista - 'C'", "lista_MODE - 1",
                "dok_GIDNUMER - 77", "dok_GIDTYP - 2033", "dok - FS/1", "knt_GIDNUMER - NULL", "knt_GIDTYP - 32", "knt - ",
                "tow_GIDNUMER - NULL", "tow_GIDTYP - 16", "tow - ",
                "akcja_EXE - 1", "akcja_IISEXE - 2", "akcja_ERP - NULL", "akcja_DMS - NULL", "akcja_CSSCRIPT - ok",
                "akcja2_EXE - NULL", "akcja2_IISEXE - NULL", "akcja2_ERP - NULL", "akcja2_DMS - NULL", "akcja2_CSSCRIPT - NULL"
            }, quoted);
            // With the second argument true, values come back unquoted, so opis is plain abc.
            var plain = DocumentUtils.PrepareControlsNameWithValuesCollection(controls, true);
            Assert.Contains(new ControlNameAndValueTable { Name = "opis", Value = "abc" }, plain);
            Assert.Contains(new ControlNameAndValueTable { Name = "lista_VALUE", Value = "C" }, plain);

            // The detailed list summary keeps the same value object as ValueObject, and the plain
            // list summary shows the list's Name. The ERP document summary exposes the control's
            // Type as Id2, and an unset date yields a null Value.
            var list = (ListControlSummary)controls[6].GetControlSummary(true);
            Assert.Same(controls[6].Value, list.ValueObject);
            Assert.Equal("C", controls[6].GetControlSummary().Value);
            Assert.Equal(2033, controls[7].GetControlSummary(true).Id2);
            Assert.Null(controls[4].GetControlSummary().Value);

            // The init script is the generated code followed directly by the user code, and the
            // change script is the user's change code; a control with no scripts returns an empty
            // init string.
            var script = new IntWorkflowControl { CsScriptGeneratedInit = "gen();", CsScriptUserInit = "user();", CsScriptUserChange = "change();" };
            Assert.Equal("gen();user();", script.GetCsScriptInit());
            Assert.Equal("change();", script.GetCsScriptChange());
            Assert.Equal("", new IntWorkflowControl().GetCsScriptInit());
        }

        [Fact]
        public void RequiredControlsWithoutValueIncludeUnconfirmedTerms()
        {
            // IsRequired set to 1 marks a control as required, and a required control counts as
            // missing whether its value is unset or null.
            var emptyRequired = With(new IntWorkflowControl { IsRequired = 1 }, new IntWorkflowControlValue());
            var filledRequired = With(new IntWorkflowControl { IsRequired = 1 }, new IntWorkflowControlValue { Value = 1 });
            var emptyOptional = With(new IntWorkflowControl(), new IntWorkflowControlValue());
            var nullRequired = With(new IntWorkflowControl { IsRequired = 1 }, null);
            // A required content-confirmation variant keeps an ERP document control missing until
            // IsConfirmedInContentTerms is set, even when it has an Id, and also when it has no
            // value at all.
            var confirmation = new List<ControlVariantOptions> { new ControlVariantOptions { DKOVariant = ControlVariant.ConfirmOfContent, Required = true } };
            var unconfirmed = With(new ErpDocumentWorkflowControl { ControlVariantsOptions = confirmation }, new ErpDocumentWorkflowControlValue { Id = 1 });
            var confirmed = With(new ErpDocumentWorkflowControl { ControlVariantsOptions = confirmation }, new ErpDocumentWorkflowControlValue { Id = 1, IsConfirmedInContentTerms = true });
            var unconfirmedWithoutValue = With(new ErpDocumentWorkflowControl { ControlVariantsOptions = confirmation }, null);

            // The result keeps input order and leaves out the filled, optional and confirmed
            // controls.
            Assert.Equal(new[] { emptyRequired, nullRequired, unconfirmed, unconfirmedWithoutValue },
                DocumentUtils.GetRequiredControlsWithoutValue(new[] { emptyRequired, filledRequired, emptyOptional, nullRequired, unconfirmed, confirmed, unconfirmedWithoutValue }));
        }
    }
}
