/*
 * Checks the page designer over HTTP as admin. The Design page lays out each template placeholder
 * with its sections. The module property editor renders enum settings as selects. SaveOrUpdate
 * takes a JSON list of widgets that replaces page 3's sections. Members reloads page 3 after
 * clearing the session, so it reflects what the requests stored.
 */
using System.Linq;
using System.Net.Http;
using System.Text;
using PELVELIA.Core.Data;
using PELVELIA.Portal.Entities;
using Xunit;

namespace PELVELIA.Tests
{
    public class PageDesignerTests : WebTest
    {
        private string PostWidgets(string json)
        {
            // Single quotes in the JSON text become double quotes before posting, so the literals
            // need no escaping. The raw reply text is returned.
            var content = new StringContent(json.Replace('\'', '"'), Encoding.UTF8, "application/json");
            return Client.PostAsync("PortalPageDesigner/SaveOrUpdate/3", content).Result.Content.ReadAsStringAsync().Result;
        }

        private PortalPage Members()
        {
            Session.Clear();
            return new CommonDao<PortalPage>().GetById(3, false);
        }

        [Fact]
        public void DesignListsEachPlaceholdersSectionsAndTheModuleProperties()
        {
            LogIn("admin", "admin");
            string html = Get("PortalPageDesigner/Design/1");
            // Page 1's template has the placeholders main and side, and section 2 of module type 2
            // (Contact us) is in side.
            Assert.Contains("var placeholders = ['#main', '#side'].join(', ');", html);
            Assert.Matches("<div id=\"side\" class=\"placeholder\"><div class=\"widget\" data-sectionid=\"2\" data-moduletypeid=\"2\">\\s*<b>Contact us</b>", html);
            Assert.Contains("<select id=\"moduleproperties_SortDirection__Value\" name=\"moduleproperties[SortDirection].Value\"><option>Ascending</option>",
                Get("PortalPageDesigner/GetModuleProperties?moduleTypeId=1"));

            // an enum whose values are not 0, 1, 2, ... lists every name
            Session.CreateSQLQuery("INSERT INTO ModuleProperty (ModuleTypeId, Name, DataType, IsRequired) VALUES (:type, :name, :dataType, :required)")
                .SetInt32("type", 1).SetString("name", "Attributes").SetString("dataType", "System.IO.FileAttributes").SetBoolean("required", false).ExecuteUpdate();
            // Committed so the web request sees the new property row. The finally block removes it
            // whether or not the assert passes.
            Commit();
            try
            {
                // FileAttributes gives these names the values 1, 2, 4 and 16, so the options must
                // come from the enum's names instead of counting up from 0.
                Assert.Matches("<option>ReadOnly</option>\\s*<option>Hidden</option>\\s*<option>System</option>\\s*<option>Directory</option>",
                    Get("PortalPageDesigner/GetModuleProperties?moduleTypeId=1"));
            }
            finally
            {
                Session.CreateSQLQuery("DELETE FROM ModuleProperty WHERE Name = :name").SetString("name", "Attributes").ExecuteUpdate();
            }
        }

        [Fact]
        public void SaveOrUpdateAddsMovesAndDeletesSections()
        {
            LogIn("admin", "admin");
            // Widgets without a SectionId become new sections with the given property values, and
            // the reply names the page's Design path.
            Assert.Contains("\"redirectUrl\":\"/PortalPageDesigner/Design/3\"", PostWidgets(
                "[{'Placeholder':'main','Position':0,'ModuleTypeId':1,'ModulePropertiesValues':[{'Name':'SortBy','Value':'Title'},{'Name':'SortDirection','Value':'Descending'}]}," +
                "{'Placeholder':'side','Position':0,'ModuleTypeId':2,'ModulePropertiesValues':[]}]"));

            var articles = Members().Sections.Single(s => s.ModuleType.Name == "Articles");
            Assert.Equal("main", articles.Placeholder);
            Assert.Equal(new[] { "SortBy=Title", "SortDirection=Descending" },
                articles.Settings.Select(v => v.ModuleProperty.Name + "=" + v.Value).OrderBy(v => v));
            // Each new section takes page 3's permission roles.
            Assert.Equal(new[] { "Administrator", "Registered" }, articles.SectionPermissions.Select(p => p.Role.Name).OrderBy(n => n));
            Assert.Contains(Members().Sections, s => s.ModuleType.Name == "ContactUs" && s.Placeholder == "side");

            // Posting only the Articles section, with its SectionId, moves it to side and removes
            // every section left out. One section remains, with the same id.
            PostWidgets("[{'SectionId':" + articles.Id + ",'Placeholder':'side','Position':0,'ModuleTypeId':1}]");
            var section = Members().Sections.Single();
            Assert.Equal(new[] { articles.Id.ToString(), "side" }, new[] { section.Id.ToString(), section.Placeholder });
            Assert.Contains("<div id=\"side\" class=\"placeholder\"><div class=\"articles\">", Get("en-US/members"));
        }
    }
}
