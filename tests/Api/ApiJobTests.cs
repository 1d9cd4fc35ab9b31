using System;
using System.IO;
using System.Linq;
using Xunit;

namespace Tests.Api
{
    /// <summary>
    /// The cost API's look-up jobs, each run from the CAD host's start on rows the test puts in the
    /// database; the jobs on an opened part are in PartJobTests. The dialogs share the WinForms
    /// message loop with the RaldaRa tests, hence their collection.
    /// </summary>
    [Collection("RaldaRa dialogs")]
    public class ApiJobTests
    {
        private static long Count(string table, string where, params object[] values) =>
            Convert.ToInt64(ApiHost.Scalar("SELECT COUNT(*) FROM " + table + " WHERE " + where, values));

        [Fact]
        public void DeleteASavedPart()
        {
            ApiHost.Sql("DELETE FROM tblPart WHERE PartNumber = @p0", "API-DEL");
            ApiHost.Insert("tblPart", "PartNumber", "API-DEL", "AlternateKey", "", "Version", 0, "State", 0);
            Assert.Contains("PartDelete = True", new ApiHost().Call("Costimator.PartDelete", "API-DEL", ""));
            Assert.Equal(0, Count("tblPart", "PartNumber = @p0", "API-DEL"));
        }

        [Fact]
        public void PartCallsNeedAnOpenPart()
        {
            var host = new ApiHost();
            string output = host.Call("PartSave");
            Assert.Contains("PartSave = False", output);
            Assert.Equal("No part is open.", ApiHost.Value(output, "GetErrorMessage()"));
        }

        [Fact]
        public void ListsComeFromTheDatabase()
        {
            ApiHost.Sql("DELETE FROM Material_Library WHERE Family = @p0", "API-FAM");
            ApiHost.Insert("Material_Library", "ItemNumber", "API-M1", "Family", "API-FAM");
            ApiHost.Sql("DELETE FROM Template WHERE TemplateName LIKE 'API-T%'");
            ApiHost.Insert("Template", "TemplateName", "API-T1", "InLibraryFlag", 0);
            ApiHost.Insert("Template", "TemplateName", "API-T2", "InLibraryFlag", 0);
            ApiHost.Sql("DELETE FROM TemplateType WHERE TemplateName = @p0", "API-T1");
            ApiHost.Insert("TemplateType", "TemplateName", "API-T1", "PartType", 99);
            ApiHost.Sql("DELETE FROM PlantTable WHERE PlantName = @p0", "API-PLANT");
            ApiHost.Insert("PlantTable", "PlantName", "API-PLANT");
            ApiHost.Sql("DELETE FROM Fixed_FeaturePartType WHERE proper_name = @p0", "API-TYPE");
            ApiHost.Insert("Fixed_FeaturePartType", "proper_name", "API-TYPE", "Code", 99, "Part_Type_Description", "API-TYPE");
            var host = new ApiHost();
            Assert.Contains("API-FAM", host.Call("Costimator.GetMaterialFamilyList"));
            Assert.Contains("[API-M1]", host.Call("GetMaterialNumberList", "API-FAM"));
            Assert.Contains("Round Bar", host.Call("Costimator.GetMaterialShapes"));
            // Only the templates of the asked part type.
            string templates = host.Call("GetTemplateList", "API-TYPE");
            Assert.Contains("API-T1", templates);
            Assert.DoesNotContain("API-T2", templates);
            Assert.Contains("API-PLANT", host.Call("GetPlantList"));
            Assert.Contains("API-TYPE", host.Call("Costimator.GetPartTypeList"));
        }

        [Fact]
        public void MaterialDensityAndPresence()
        {
            ApiHost.Sql("DELETE FROM Material_Library WHERE ItemNumber = @p0", "API-M2");
            ApiHost.Insert("Material_Library", "ItemNumber", "API-M2", "Family", "API-FAM2", "Density", 0.283,
                "MeasureSell", 1, "Shape", 2, "DateChanged", DateTime.Now);
            var host = new ApiHost();
            Assert.Contains("GetMaterialDensity = 0.283", host.Call("GetMaterialDensity", "API-M2"));
            Assert.Contains("IsMaterialPresent = True", host.Call("IsMaterialPresent", "API-M2"));
            Assert.Contains("IsMaterialPresent = False", host.Call("IsMaterialPresent", "API-NONE"));
        }

        [Fact]
        public void QuickCalculateAFormula()
        {
            Assert.Contains("QuickCalculate = 14", new ApiHost().Call("Costimator.QuickCalculate", "2*(3+4)"));
        }

        /// <summary>The program version reaches the host through 002's out parameter.</summary>
        [Fact]
        public void ProgramVersion()
        {
            Assert.Equal(typeof(EldaFen.Interop.FeatureApi).Assembly.GetName().Version.ToString(),
                ApiHost.Value(new ApiHost().Call("GetVersion"), "oVersion"));
        }

        [Fact]
        public void ImportAnAssemblyBom()
        {
            ApiHost.Sql("DELETE FROM tblPartItem WHERE PartNumber IN ('API-ASM', 'API-SUB')");
            ApiHost.Sql("DELETE FROM tblPart WHERE PartNumber IN ('API-ASM', 'API-SUB', 'API-P1', 'API-P2')");
            ApiHost.Insert("tblPart", "PartNumber", "API-ASM", "AlternateKey", "Default", "Version", 0, "State", 0,
                "View_Plant", "Main", "View_Quantity", 100, "Model_FileName1", "api-asm.asm");
            string bom = Path.Combine(Path.GetTempPath(), "api-bom.xml");
            File.WriteAllText(bom, "<BOM><COMPONENT Name=\"TOP\" Type=\"FOLDER\"/>" +
                "<COMPONENT Name=\"API-SUB\" Type=\"ASSEMBLY\"><N>TOP</N></COMPONENT>" +
                "<COMPONENT Name=\"API-P1\" Type=\"PART\"><N>API-SUB</N></COMPONENT>" +
                "<COMPONENT Name=\"API-P2\" Type=\"PART\"><N>TOP</N></COMPONENT></BOM>");
            var host = new ApiHost();
            Assert.Contains("setComponents = [API-SUB, API-P2]", host.Call("Costimator.GetAssemblyComponents", bom));
            // The list is built under the open part only.
            string notOpen = host.Call("Costimator.Create3DfxAssembly", bom, "api", "API-ASM", "Default");
            Assert.Contains("Create3DfxAssembly = False", notOpen);
            Assert.Equal("The Part 'API-ASM' - 'Default' is not open, import cannot be executed", ApiHost.Value(notOpen, "GetErrorMessage()"));
            Assert.Equal(0, Count("tblPartItem", "PartNumber = 'API-ASM'"));
            Assert.Contains("PartOpen = True", host.Call("Costimator.PartOpen", "API-ASM", "Default", "0"));
            Assert.Contains("Create3DfxAssembly = True", host.Call("Costimator.Create3DfxAssembly", bom, "api", "API-ASM", "Default"));
            Assert.Equal(1, Count("tblPartItem", "PartNumber = 'API-ASM' AND ItemNumber = 'API-SUB'"));
            Assert.Equal(1, Count("tblPartItem", "PartNumber = 'API-SUB' AND ItemNumber = 'API-P1'"));
            Assert.Equal(1, Count("tblPartItem", "PartNumber = 'API-ASM' AND ItemNumber = 'API-P2'"));
            Assert.Equal(3, Count("tblPart", "PartNumber IN ('API-SUB', 'API-P1', 'API-P2') AND AlternateKey = '........'"));
        }

        /// <summary>Every request name is behind the engine's hidden string table, whose resource is not here.</summary>
        [Fact]
        public void ImportARequestStopsAtTheHiddenStrings()
        {
            string request = Path.Combine(Path.GetTempPath(), "api-request.xml");
            File.WriteAllText(request, "<Costimator><Request Type=\"Part\"><Name>Part</Name></Request></Costimator>");
            var host = new ApiHost();
            host.Call("SetXmlResponseFile", Path.Combine(Path.GetTempPath(), "api-response.xml"));
            string result = host.Call("PartNew", request);
            Assert.Contains("PartNew = False", result);
            Assert.Equal("The type initializer for 'A.EmbeddedStrings' threw an exception.", ApiHost.Value(result, "GetErrorMessage()"));
        }

        // The cost modeler is opened through 020 in the RaldaRa tests.
        [Fact]
        public void ReportSelectOpens()
        {
            var host = new ApiHost();
            host.Call("Costimator.SelectReport", "1", "Part", "");
            Assert.Contains("ReportSelect", host.Windows);
        }
    }
}
