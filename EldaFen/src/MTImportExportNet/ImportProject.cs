using JalviNor;
using JalviNor.Tables.Part;
using Microsoft.Data.SqlClient;
using System;
using System.Collections.Generic;

namespace MTImportExportNet
{
    /// <summary>
    /// Holds the parts list that XmlImportAssembly builds and writes it under the open part: each
    /// component that is not yet a part gets a part record, and each component is linked to the
    /// entry one level above it in tblPartItem. Entry 0 is the open part itself.
    /// </summary>
    public class ImportProject
    {
        public enum ImportType
        {
            ExecuteImport
        }

        public struct AssemblyPart
        {
            public int Level { get; set; }
            public string ComponentNumber { get; set; }
            public string ComponentNumberExt { get; set; }
            public string ComponentType { get; set; }
            public string SearchType { get; set; }
            public string Estimator { get; set; }
            public string Procedure { get; set; }
            public string TemplateName { get; set; }
            public string Plant { get; set; }
            public int AnnualQuantity { get; set; }
            public int QuantityPer { get; set; }
            public double AnnualCarryingPercent { get; set; }
            public int UnitOfMeasure { get; set; }
            public int ConversionFactor { get; set; }
            public string Notes { get; set; }
            public string FileName1 { get; set; }
            public string ComponentName { get; set; }
            public int HyperlinkIndex { get; set; }
        }

        public List<AssemblyPart> MyAssemblyPartArray { get; } = new List<AssemblyPart>();

        public void AddAssemblyPart(int setLevel, string setPartNumber, string setPartNumberExt, string setComponentType,
            string setSearchType, string setEstimator, string setProcedure, string setTemplateName, string setPlant,
            int setAnnualQuantity, int setQuantityPer, double setAnnualCarryingPercent, int setUnitOfMeasure,
            int setConversionFactor, string setNotes, string setFileName1, string setComponentName, int setHyperlinkIndex)
        {
            MyAssemblyPartArray.Add(new AssemblyPart
            {
                Level = setLevel, ComponentNumber = setPartNumber, ComponentNumberExt = setPartNumberExt,
                ComponentType = setComponentType, SearchType = setSearchType, Estimator = setEstimator,
                Procedure = setProcedure, TemplateName = setTemplateName, Plant = setPlant,
                AnnualQuantity = setAnnualQuantity, QuantityPer = setQuantityPer,
                AnnualCarryingPercent = setAnnualCarryingPercent, UnitOfMeasure = setUnitOfMeasure,
                ConversionFactor = setConversionFactor, Notes = setNotes, FileName1 = setFileName1,
                ComponentName = setComponentName, HyperlinkIndex = setHyperlinkIndex
            });
        }

        /// <summary>
        /// A component's alternate key is its procedure ("........" for a new part, "--------" for a
        /// purchased item, which gets no part record).
        /// </summary>
        public void CreateProject(string setPartNumber, string setAlternateKey, ImportType setImportType)
        {
            var parents = new List<KeyValuePair<string, string>> { new KeyValuePair<string, string>(setPartNumber, setAlternateKey) };
            string connectString = new DatabaseInit().BuildDatabaseConnectionSql(@"MightyTransmitter");

            for (int i = 1; i < MyAssemblyPartArray.Count; i++)
            {
                var component = MyAssemblyPartArray[i];
                var tablePart = new TablePart();
                if (component.Procedure != "--------" && !tablePart.DoesPartExist(component.ComponentNumber, component.Procedure, 0))
                {
                    tablePart.PartNumber = component.ComponentNumber;
                    tablePart.AlternateKey = component.Procedure;
                    tablePart.Version = 0;
                    tablePart.State = MyConstants.StateNormal;
                    tablePart.PartName = component.ComponentName;
                    tablePart.Estimator = component.Estimator;
                    tablePart.DefaultPlant = component.Plant;
                    tablePart.View_Plant = component.Plant;
                    tablePart.View_Quantity = component.AnnualQuantity;
                    tablePart.Model_PartType = component.UnitOfMeasure;
                    tablePart.Model_TemplateName = component.TemplateName;
                    tablePart.Model_FileName1 = component.FileName1;
                    tablePart.Note = component.Notes;
                    if (!tablePart.StoreData())
                        throw new ApplicationException("Cannot create part " + component.ComponentNumber + ".");
                }

                int level = Math.Max(1, Math.Min(component.Level, parents.Count));
                var parent = parents[level - 1];
                using (var connection = new SqlConnection(connectString))
                using (var command = new SqlCommand("INSERT INTO tblPartItem (PartNumber, AlternateKey, ItemNumber, ItemNumberExt, ItemVersion, ItemState) " +
                                                    "VALUES (@PartNumber, @AlternateKey, @ItemNumber, @ItemNumberExt, 0, 0)", connection))
                {
                    command.Parameters.AddWithValue("@PartNumber", parent.Key);
                    command.Parameters.AddWithValue("@AlternateKey", parent.Value);
                    command.Parameters.AddWithValue("@ItemNumber", component.ComponentNumber);
                    command.Parameters.AddWithValue("@ItemNumberExt", component.Procedure);
                    connection.Open();
                    for (int quantity = 0; quantity < Math.Max(1, component.QuantityPer); quantity++)
                        command.ExecuteNonQuery();
                }

                parents.RemoveRange(level, parents.Count - level);
                parents.Add(new KeyValuePair<string, string>(component.ComponentNumber, component.Procedure));
            }
        }
    }
}
