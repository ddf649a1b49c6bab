using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Xml;
using Lormevik.Generation.Common;
using Lormevik.SystemFramework.Exceptions;
using Xunit;
using Doc = Lormevik.DocGen.Contracts;
using Slide = Lormevik.SlideGen.Contracts;

namespace Lormevik.Tests
{
    public class ContractsTests
    {
        private static readonly ResourceManager Resources = new ResourceManager(CultureInfo.InvariantCulture);

        private static List<Doc.EngineTag> DocTags()
        {
            return new List<Doc.EngineTag>
            {
                new Doc.EngineTag("Region", "North", typeof(string)),
                new Doc.EngineTag("Amount", "150", typeof(decimal)),
                new Doc.EngineTag("AmountTotal", "300", typeof(decimal)),
                new Doc.EngineTag("Start", "2020-01-15", typeof(DateTime))
            };
        }

        private static Doc.Condition DocCondition(string expression, params string[][] fields)
        {
            var condition = new Doc.Condition { Name = "7_Rule", Expression = expression };
            condition.DisplayFields.Field.AddRange(fields.Select(f => new Doc.Field { ExpressionTag = f[0], Operator = f[1], Criteria = f[2] }));
            return condition;
        }

        [Fact]
        public void ConditionsJoinComparisonsWithAndOrAndReportMalformedExpressions()
        {
            Func<Doc.Condition, bool> evaluate = c => Doc.Condition.Evaluate(c, DocTags(), new List<Doc.EngineTag>(), Resources);

            Assert.True(evaluate(DocCondition("(@@Region == North && @@Amount > 100) || @@Region == South",
                new[] { "Region", "==", "North" }, new[] { "Amount", ">", "100" }, new[] { "Region", "==", "South" })));
            Assert.False(evaluate(DocCondition("@@Region == North && @@Amount <= 100", new[] { "Region", "==", "North" }, new[] { "Amount", "<=", "100" })));
            Assert.True(evaluate(DocCondition("@@Amount >= 150 && @@Amount != 151", new[] { "Amount", ">=", "150" }, new[] { "Amount", "!=", "151" })));
            Assert.True(evaluate(DocCondition("@@Start - 2021-01-01", new[] { "Start", "-", "2021-01-01" })));
            // A tag whose name begins another's, and a later-than date written with hyphens.
            Assert.True(evaluate(DocCondition("@@Amount == 150 && @@AmountTotal == 300", new[] { "Amount", "==", "150" }, new[] { "AmountTotal", "==", "300" })));
            Assert.True(evaluate(DocCondition("@@Start + 2019-01-01", new[] { "Start", "+", "2019-01-01" })));
            Assert.False(evaluate(DocCondition("@@Region -- out", new[] { "Region", "--", "out" })));

            var malformed = Assert.Throws<LormevikBusinessException>(() => evaluate(DocCondition("(@@Amount > 100", new[] { "Amount", ">", "100" })));
            Assert.Contains("'7_Rule'", malformed.Message);
            Assert.Contains(ResourceManager.GetGlobalResourceObject("SystemException_RPNParser_UnmatchedBraces"), malformed.Message);
            Assert.Throws<LormevikBusinessException>(() => evaluate(DocCondition("@@Missing == x", new[] { "Missing", "==", "x" })));

            var slideTags = DocTags().Select(t => new Slide.EngineTag(t.TagName, t.TagValue, t.TagDataType)).ToList();
            var slideCondition = new Slide.Condition { Name = "Rule", Expression = "@@Region == north || @@Amount < 10" };
            slideCondition.DisplayFields.Field.Add(new Slide.Field { ExpressionTag = "Region", Operator = "==", Criteria = "north" });
            slideCondition.DisplayFields.Field.Add(new Slide.Field { ExpressionTag = "Amount", Operator = "<", Criteria = "10" });
            Assert.True(Slide.Condition.Evaluate(slideCondition, slideTags, new List<Slide.EngineTag>(), Resources));
            var longerTag = new Slide.Condition { Name = "Rule", Expression = "@@Amount == 150 && @@AmountTotal == 300" };
            longerTag.DisplayFields.Field.Add(new Slide.Field { ExpressionTag = "Amount", Operator = "==", Criteria = "150" });
            longerTag.DisplayFields.Field.Add(new Slide.Field { ExpressionTag = "AmountTotal", Operator = "==", Criteria = "300" });
            Assert.True(Slide.Condition.Evaluate(longerTag, slideTags, new List<Slide.EngineTag>(), Resources));
            slideCondition.Expression = "@@Region == north &&& @@Amount < 10";
            Assert.Throws<LormevikBusinessException>(() => Slide.Condition.Evaluate(slideCondition, slideTags, new List<Slide.EngineTag>(), Resources));
        }

        [Fact]
        public void TagCalculationsAggregateTablesAndFeedCustomFormulas()
        {
            var orders = new DataTable("Orders");
            orders.Columns.Add("Amount", typeof(decimal));
            orders.Rows.Add(10m);
            orders.Rows.Add(20.5m);

            var table = new Slide.Tag { Name = "Orders", Type = typeof(DataTable).FullName, IsTable = "true" };
            table.ChildTags.Add(new Slide.Tag { Name = "Amount", Type = typeof(decimal).FullName, IsTable = "false" });
            Func<string, string, Slide.Tag> aggregate = (name, function) => new Slide.Tag
            {
                Name = name, Type = typeof(decimal).FullName, IsTable = "false",
                Calculation = new Slide.Tag.TagCalculation { Type = Slide.Tag.TagCalculation.TagCalculationType.Total, AggregateTable = "Orders", AggregateField = "Orders.Amount", AggregateFunction = function }
            };
            var twice = new Slide.Tag
            {
                Name = "Twice", Type = typeof(decimal).FullName, IsTable = "false",
                Calculation = new Slide.Tag.TagCalculation { Type = Slide.Tag.TagCalculation.TagCalculationType.CustomNumeric, CustomCalculation = "[Sum] * 2" }
            };
            var tags = new List<Slide.Tag> { table, aggregate("Sum", "Sum"), aggregate("Count", "Count"), aggregate("Average", "Average"), twice };
            var input = new List<Slide.EngineTag> { new Slide.EngineTag("Orders", Slide.Serialiser.SerializeDataTable(orders), typeof(DataTable)) };
            var populated = new List<Slide.EngineTag>();

            var results = Slide.Tag.TagCalculation.PopulateCalculatedTags(input, populated, tags, CultureInfo.InvariantCulture).ToDictionary(t => t.TagName, t => t.TagValue);

            Assert.Equal(30.5m, Convert.ToDecimal(results["Sum"]));
            Assert.Equal(2, Convert.ToInt32(results["Count"]));
            Assert.Equal(15.25m, Convert.ToDecimal(results["Average"]));
            Assert.Equal(61m, Convert.ToDecimal(results["Twice"]));
            Assert.Equal(Doc.Tag.TagCalculation.TagCalculationType.Aggregate, Doc.Tag.TagCalculation.TagCalculationType.Sum);
        }

        [Fact]
        public void CamlQueryJoinsFilterClausesWithTheFolderFilter()
        {
            var document = new XmlDocument();
            var query = document.CreateElement("Query");
            document.AppendChild(query);
            var caml = new Doc.CAMLQuery();
            caml.Initialize(document);
            query.AppendChild(caml.GetWhereQuery());

            caml.AddClause("Title", "Text", "=", "~UserValue~", "A&B", null, null, null, null, null, null, string.Empty);
            caml.AddClause("Region", "Text", "=", "~UserValue~", "North", "~UserValue~", "South", null, null, null, null, string.Empty);
            caml.AddClause("Status", "Text", "!=", "Null", "Null", null, null, null, null, null, null, string.Empty);
            caml.StructureQuery(3, false);

            Assert.Equal("A&B", query.SelectSingleNode("Where/And/And/And/Eq[FieldRef/@Name='Title']/Value").InnerText);
            Assert.Equal("North,South", string.Join(",", query.SelectNodes("Where/And/And/And/Or/Eq/Value").Cast<XmlNode>().Select(n => n.InnerText)));
            Assert.NotNull(query.SelectSingleNode("Where/And/And/IsNotNull/FieldRef[@Name='Status']"));
            Assert.Equal("0", query.SelectSingleNode("Where/And/Eq[FieldRef/@Name='FSObjType']/Value").InnerText);
            Assert.Equal("Geq", Doc.CAMLQuery.GetOperator(">="));
        }

        [Fact]
        public void QtfDocumentsReadTagsOfBothVersionsAndRejectBadFiles()
        {
            var qtf = new Doc.QtfDocument();
            qtf.LoadQtfXml("<Data><Name type=\"System.String\">Bob</Name><Born type=\"System.DateTime\">2001-02-03</Born>" +
                           "<Lines type=\"System.Data.DataTable\"><Row><Qty type=\"System.Int32\">2</Qty></Row><Row><Qty type=\"System.Int32\">5</Qty></Row></Lines></Data>");
            Assert.Equal("Bob", qtf.DataTags.Single(t => t.TagName == "Name").TagValue);
            Assert.Equal(typeof(DateTime), qtf.DataTags.Single(t => t.TagName == "Born").TagDataType);
            var lines = Doc.EngineTag.GetEngineTagDataTable(qtf.DataTags.Single(t => t.TagName == "Lines"));
            Assert.Equal(new[] { 2, 5 }, lines.Rows.Cast<DataRow>().Select(r => (int)r["Qty"]));

            var versioned = new Doc.QtfDocument();
            versioned.LoadQtfXml("<Data Version=\"3\"><Tag id=\"Name\" type=\"System.String\">Ann</Tag><Tag id=\"Age\" type=\"System.Int32\"></Tag></Data>");
            Assert.Equal("Ann", versioned.DataTags[0].TagValue);
            Assert.Null(versioned.DataTags[1].TagValue);
            Assert.Equal("System.Int32", versioned.DataTags[1].DataType);

            Assert.Throws<LormevikValidationException>(() => new Doc.QtfDocument().LoadQtfXml("<Other />"));
            Assert.Throws<LormevikValidationException>(() => new Doc.QtfDocument().LoadQtfXml("<Data><Born type=\"System.DateTime\">soon</Born></Data>"));
        }

        [Fact]
        public void TemplatesSurviveXmlAndBinaryRoundTrips()
        {
            var template = new Doc.TemplateBase("Offer", Guid.NewGuid())
            {
                StartupType = Enumerations.StartupType.DirectAssemblyInSharePoint,
                PropertiesDefinition = new Doc.TemplatePropertiesDefinition("Offer", true),
                ContentDefinition = new Doc.TemplateContentDefinition(),
                DataSourcesDefinition = new Doc.TemplateDataSourcesDefinition(),
                ConditionDefinition = new Doc.TemplateConditionDefinition(),
                Association = new Doc.SPAssociation { ListId = Guid.NewGuid(), Name = "Orders" }
            };
            template.ContentDefinition.Sections.Add(new Doc.WordContentSection { Type = "CCSDOC", Name = "Terms", Tag = "CCSDOC_1", Url = "http://x/terms.docx", Lock = true });
            template.ContentDefinition.Sections.Add(new Doc.MultipleDocumentsContentSection { Type = "CCSMULTIPLE", Name = "Annex", StitchType = Enumerations.StitchTypeDocGen.LOOKUPMULTIPLE, LookupFieldName = "Annexes" });
            template.ContentDefinition.Sections.Add(new Doc.SupportingWizardContentSection { Type = "CCSWIZSUP", Name = "Support", Tag = "CCSWIZSUP_1", Description = "Pick", Lock = true });
            template.ContentDefinition.Sections.Add(new Doc.FilteredWizardContentSection { Type = "CCSWIZFIL", Name = "Filtered", CamlQuery = "<Where />", Rules = new List<Doc.DynamicFilterRule> { new Doc.DynamicFilterRule { AndOr = "Or" } } });
            var dataSource = new Doc.DataSourceBase { Name = "Input", Category = "Input", DataProvider = new Doc.CustomDataProviderBase { Type = "4" } };
            dataSource.Tags.Add(new Doc.Tag { Name = "Customer", FriendlyName = "Customer", Type = "System.String", IsInputTag = "true", IsTable = "false" });
            template.DataSourcesDefinition.DataSources.Add(dataSource);
            template.ConditionDefinition.ConditionList.Add(DocCondition("@@Customer == x", new[] { "Customer", "==", "x" }));
            template.Permissions = new List<Doc.Permissions> { new Doc.Permissions { User = new Doc.User { Id = "1", Name = "Ann" }, TemplatePermission = Enumerations.TemplatePermission.Admin } };

            foreach (var copy in new[] { Doc.Serialiser.DeserializeString<Doc.TemplateBase>(Doc.Serialiser.SerializeToString(template)), Doc.Serialiser.DeserializeByteArray<Doc.TemplateBase>(Doc.Serialiser.SerializeToByteArray(template)) })
            {
                Assert.Equal("Offer", copy.TemplateName);
                Assert.Equal(Enumerations.StartupType.SharePointAPI, copy.StartupType);
                Assert.Equal("Offer.docx", copy.PropertiesDefinition.MergedTemplateName);
                Assert.Equal(new[] { "CCSDOC", "CCSMULTIPLE", "CCSWIZSUP", "CCSWIZFIL" }, copy.ContentDefinition.Sections.Select(s => s.Type));
                Assert.Equal("http://x/terms.docx", ((Doc.WordContentSection)copy.ContentDefinition.Sections[0]).Url);
                Assert.Equal(Enumerations.StitchTypeDocGen.REPORT, ((Doc.MultipleDocumentsContentSection)copy.ContentDefinition.Sections[1]).StitchType);
                Assert.True(((Doc.SupportingWizardContentSection)copy.ContentDefinition.Sections[2]).Lock);
                Assert.Equal("Pick", ((Doc.SupportingWizardContentSection)copy.ContentDefinition.Sections[2]).Description);
                Assert.Equal("Or", ((Doc.FilteredWizardContentSection)copy.ContentDefinition.Sections[3]).Rules.Single().AndOr);
                Assert.IsType<Doc.CustomDataProviderBase>(copy.DataSourcesDefinition.DataSources.Single().DataProvider);
                Assert.Equal("Customer", copy.DataSourcesDefinition.FindTagByName("Customer").Name);
                Assert.Equal("Rule", copy.ConditionDefinition.FindConditionByName("Rule").ToString());
                Assert.Equal(Enumerations.AssociationType.SharePoint, copy.Association.Type);
                Assert.Equal(dataSource.UniqueId, copy.DataSourcesDefinition.DataSources.Single().UniqueId);
                Assert.Equal("Ann", copy.Permissions.Single().User.Name);
                Assert.Equal(Enumerations.TemplatePermission.ADMINISTRATOR, copy.Permissions.First().TemplatePermission);
            }

            // Bytes are read back as contract types only.
            byte[] other = Doc.Serialiser.SerializeToByteArray(new System.Collections.ArrayList { "Offer" });
            Assert.Throws<System.Runtime.Serialization.SerializationException>(() => Doc.DataSourceBase.DeserializeDataSourceBase(other));
            Assert.Throws<System.Runtime.Serialization.SerializationException>(() => Doc.Serialiser.DeserializeByteArray<Doc.TemplateBase>(other));
        }

        [Fact]
        public void LicensesThatAreNotSignedWithTheProductKeyAreRefused()
        {
            string xml = "<license><providerName>p</providerName><edition>ENTERPRISE</edition></license>";
            string unsigned = Convert.ToBase64String(Encoding.Unicode.GetBytes(xml));
            Assert.Throws<LormevikLicenseFileException>(() => Doc.License.ValidateLicense(unsigned, CultureInfo.InvariantCulture));
            Assert.Throws<LormevikLicenseFileException>(() => Slide.License.GetLicense(unsigned, CultureInfo.InvariantCulture));

            var document = new XmlDocument();
            document.LoadXml(xml);
            using (var otherKey = new RSACryptoServiceProvider(1024))
            {
                var signed = new SignedXml(document) { SigningKey = otherKey };
                var reference = new Reference(string.Empty);
                reference.AddTransform(new XmlDsigEnvelopedSignatureTransform());
                signed.AddReference(reference);
                signed.ComputeSignature();
                document.DocumentElement.AppendChild(document.ImportNode(signed.GetXml(), true));
            }

            string foreign = Convert.ToBase64String(Encoding.Unicode.GetBytes(document.OuterXml));
            Assert.False(Doc.License.ValidateLicense(foreign, CultureInfo.InvariantCulture));
            Assert.False(Slide.License.ValidateLicense(foreign, CultureInfo.InvariantCulture));
            Assert.False(Slide.License.GetLicense(foreign, CultureInfo.InvariantCulture).IsValid);
        }
    }
}
