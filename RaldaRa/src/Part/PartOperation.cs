/*
 * Edits and resolves data for the operations of one part. The caller sets the PartNumber,
 * AlternateKey, Version, State and Route properties to pick the part. Add and Delete change an
 * operation row through TablePartOperation and then flag the part as changed through the shared
 * tablePart field. GetMaterialIndex and GetSpeedFeed instead take their keys as parameters and
 * fall back from stored material and operation data to a selection dialog. They return results
 * through out parameters and in some cases write the chosen value back. Failures the code detects
 * are raised as ApplicationException.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using JalviNor;
using JalviNor.Tables.Part;

namespace RaldaRa.Part
{
    #region PartOperation

    public class PartOperation
    {
        #region Instance Variables

        /// <summary>
        /// The part table
        /// </summary>
        private readonly TablePart tablePart = new TablePart();

        #endregion

        #region Constructor

        public PartOperation()
        {
            // With these defaults a new instance targets version 0, state 1 and operation 0 on the
            // default route. PartNumber stays null until set, and Add and Delete reject that.
            AlternateKey = Workspace.Blank;
            Version = 0;
            State = 1;
            Route = MyRegistry.DefaultRouteName;
            OperationNumber = 0;
            MyRegistry.SetPathLog(MyRegistry.GetPathLog(false), false);
        }

        #endregion

        #region Properties

        /// <summary>
        /// No default is assigned, so callers must set this before Add or Delete, which throw on
        /// null or empty.
        /// </summary>
        public string PartNumber { get; set; }
        public string AlternateKey { get; set; }
        public int Version { get; set; }
        /// <summary>
        /// Only GetNextOperationNumber receives this value; the operation writes in Add and Delete
        /// and the has-changed flag all pass a literal state of 1.
        /// </summary>
        public int State { get; set; }
        public string Route { get; set; }
        public int OperationNumber { get; set; }
        /// <summary>
        /// GetMaterialIndex reads this property to decide whether to prompt but never assigns it;
        /// its results come back only through out parameters.
        /// </summary>
        public int MaterialIndex { get; set; }
        public string SpeedFeed { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Add an operation.
        /// </summary>
        public int Add(int setOperationNumber)
        {
            // Checked first so no table lookup or dialog happens for an unopened part.
            if(string.IsNullOrEmpty(PartNumber))
                throw new ApplicationException("Part number is empty. Reopen the part and try again.");

            var tablePartOperation = new TablePartOperation();
            // The table layer derives the new number from setOperationNumber. A false return
            // throws before the selection dialog opens, so nothing has been written yet.
            if (!tablePartOperation.GetNextOperationNumber(PartNumber, AlternateKey, Version, State, Route, setOperationNumber,
                out var newOperationNumber))
                throw new ApplicationException("Error getting next operation number.");

            // The title carries the number the operation will receive, for example "Operations 30"
            // when the next number is 30.
            var dl = new DatabaseSelect
            {
                IsPartOperation = true, 
                DatabaseCode = 5,
                FormTitle = $"Operations {newOperationNumber}"
            };
            dl.InitializeControl();
            var result = dl.ShowDialog();            

            // Get the selected operation.
            var newOperation = dl.SelectedItem;

            // With no selection the method returns 0 before any write, so the part is not flagged
            // as changed and callers can treat 0 as cancelled.
            if (string.IsNullOrEmpty(newOperation))
                return 0;

            // The operation row is written before the part is flagged, so if flagging then throws,
            // the new operation already exists.
            if (!tablePartOperation.AddOperation(PartNumber, AlternateKey, Version, 1, Route, newOperationNumber,
                newOperation, true))
                throw new ApplicationException("Add operation failed.");

            //*** PART ***
            if(!tablePart.UpdateHasChanged(PartNumber, AlternateKey, Version, 1, true))
                throw new ApplicationException("Set part has changed error.");

            // Reached only after both the operation insert and the has-changed update succeed.
            return newOperationNumber;
        }

        /// <summary>
        /// Delete operation.
        /// </summary>
        public void Delete(int setOperationNumber)
        {
            if(string.IsNullOrEmpty(PartNumber))
                throw new ApplicationException("Part number is empty. Reopen the part and try again.");

            // Zero and negative numbers are rejected, which also covers the 0 that Add returns
            // when nothing was chosen.
            if (setOperationNumber <= 0)
                throw new ApplicationException("No operation number to delete.");

            var tablePartOperation = new TablePartOperation();
            // As in Add, the part is flagged as changed only after the delete succeeds.
            if (!tablePartOperation.Delete(PartNumber, AlternateKey, Version, 1, Route, setOperationNumber, false))
                throw new ApplicationException("Operation delete failed.");

            //*** PART ***
            if(!tablePart.UpdateHasChanged(PartNumber, AlternateKey, Version, 1, true))
                throw new ApplicationException("Set part has changed error.");
        }

        /// <summary>
        /// Resolves a material index and speed/feed in this order: the part's only material, then
        /// the values stored on the operation, then a prompt. No materials throws.
        /// </summary>
        public void GetMaterialIndex(string setPartNumber, string setAlternateKey, int setVersion, int setState,
            string setRoute, int setOperationNumber, out int outMaterialIndex, out string outSpeedFeed)
        {
            // Set only when the part has exactly one material, and it then stops an index stored
            // on the operation from replacing that material's index.
            var materialIndexFound = false;
            outMaterialIndex = 0;
            outSpeedFeed = string.Empty;

            var tablePartMaterial = new TablePartMaterial();
            tablePartMaterial.FillPartMaterialArray(setPartNumber, setAlternateKey, setVersion, setState);
            var materialCount = tablePartMaterial.MyPartMaterialArray.Count;
            // Two or more materials leave the index at 0 and the speed/feed empty, so the choice
            // passes to the operation data or to the prompt.
            switch (materialCount)
            {
                case 0:
                    throw new ApplicationException("No materials are defined.");
                case 1:
                    // Only one material defined. Set the operations material index to this one.
                    materialIndexFound = true;
                    outMaterialIndex = tablePartMaterial.MyPartMaterialArray[0].Index;
                    outSpeedFeed = tablePartMaterial.MyPartMaterialArray[0].SpeedFeed;
                    break;
            }

            // An operation number of 0 skips the stored lookup and goes straight to the prompt
            // check.
            if (setOperationNumber > 0)
            {
                try
                {
                    var tablePartOperation = new TablePartOperation();
                    var isFilled = tablePartOperation.FillPartOperationArray(setPartNumber, setAlternateKey, setVersion,
                        setState);

                    // Only setOperationNumber's own index and speed/feed are taken.
                    foreach (var op in tablePartOperation.MyPartOperationArray)
                    {
                        if (op.OperationNumber != setOperationNumber) continue;
                        var newMaterialIndex = op.MaterialIndex;
                        var newSpeedFeed = op.SpeedFeed;
                        // An index of 0 on the operation counts as unset and is ignored.
                        if (newMaterialIndex > 0 && !materialIndexFound)
                        {
                            outMaterialIndex = newMaterialIndex;
                            outSpeedFeed = newSpeedFeed;
                        }

                        // A non-empty stored speed/feed replaces even a single material's value.
                        // For example, material speed/feed "A" with the operation holding "B"
                        // returns the material's index together with "B".
                        if (!string.IsNullOrEmpty(newSpeedFeed))
                            outSpeedFeed = newSpeedFeed;
                    }
                }
                catch (Exception ex)
                {
                    // Only the message is carried over; the original exception is not attached as
                    // an inner exception.
                    throw new ApplicationException(ex.Message);
                }
            }

            // The test reads the MaterialIndex property, not outMaterialIndex. With its default of
            // 0, the prompt opens whenever no speed/feed was resolved, even if a single material
            // already supplied the index.
            if (MaterialIndex == 0 && string.IsNullOrEmpty(outSpeedFeed))
            {
                // Material index must be selected.
                var dl = new SelectList_Form {NumberColumns = 3};
                dl.AddColumn("Index");
                dl.AddColumn("Speed/Feed");
                dl.AddColumn("Material");
                dl.HideColumn(2);
                if (setOperationNumber > 0)
                    dl.SetTitle($"Select Material Index for Operation {setOperationNumber}");
                else
                    dl.SetTitle("Select Material Index");

                // ReSharper disable once UnusedVariable
                var retVal = tablePartMaterial.FillPartMaterialArray(setPartNumber,
                    setAlternateKey, setVersion, setState);
                // The material array is refilled from the same keys before the rows are listed.
                foreach (var pm in tablePartMaterial.MyPartMaterialArray)
                {
                    // The header order does not match the data: the "Index" column gets the
                    // material Number and the third column gets the Index as text. That third
                    // column is what gets parsed back as the index.
                    dl.ColumnData_1 = pm.Number;
                    dl.ColumnData_2 = pm.SpeedFeed;
                    dl.ColumnData_3 = Convert.ToString(pm.Index);
                    dl.AddRow();
                }

                // ReSharper disable once UnusedVariable
                retVal = dl.SetListType(1);

                // Convert.ToInt16 parses the chosen third-column text, so an index outside -32768
                // to 32767 throws OverflowException.
                if (dl.ShowDialog() == DialogResult.OK)
                {
                    // Set the material index.
                    outMaterialIndex = Convert.ToInt16(dl.ColumnValue_3);
                    outSpeedFeed = dl.ColumnValue_2;
                    // With an operation number, the choice is saved to that operation and the
                    // method returns; with none, it goes back only through the out parameters.
                    if (setOperationNumber > 0)
                    {
                        new TablePartOperation().UpdateMaterial(setPartNumber, setAlternateKey, setVersion,
                            setState, setOperationNumber, outMaterialIndex, outSpeedFeed);
                        return;
                    }
                }
                else
                {
                    // Cancelling clears the index and throws, so callers never get a half-resolved
                    // result.
                    outMaterialIndex = 0;
                    throw new ApplicationException("Material index not selected.");
                }
            }
        }

        /// <summary>
        /// Looks in this order: a speed/feed already stored on the operation, then a single
        /// distinct value from the part's materials, then a choice among several, then the
        /// Speed/Feed database list.
        /// </summary>
        public void GetSpeedFeed(string setPartNumber, string setAlternateKey, int setVersion, int setState,
            string setRoute, int setOperationNumber, out string outSpeedFeed)
        {
            outSpeedFeed = string.Empty;

            // First see if speed/feed has been entered previously for this operation.
            if (setOperationNumber > 0)
            {
                try
                {
                    var tablePartOperation = new TablePartOperation();
                    var isFilled =
                        tablePartOperation.FillPartOperationArray(setPartNumber, setAlternateKey, setVersion, setState);

                    // If several rows share the number, the last one with a non-empty speed/feed
                    // wins.
                    foreach (var op in tablePartOperation.MyPartOperationArray)
                    {
                        // Found it.
                        var updateSpeedFeed = op.SpeedFeed;
                        if (op.OperationNumber == setOperationNumber && !string.IsNullOrEmpty(updateSpeedFeed))
                        {
                            outSpeedFeed = updateSpeedFeed;
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw new ApplicationException(ex.Message);
                }

                // Falls through to the material lookup only when this operation held no speed/feed.
                if (!string.IsNullOrEmpty(outSpeedFeed))
                    return;
            }

            // Get a distinct list of this part's speeds/feeds.
            var tablePartMaterial = new TablePartMaterial();
            var sfList = new List<string>();
            // The out argument replaces the empty list created above; the values are the distinct
            // Speed_Feed entries across the part's materials.
            tablePartMaterial.GetSqlStringDistinctList(setPartNumber, setAlternateKey, setVersion, setState,
                "Speed_Feed", out sfList);

            var sfCount = sfList.Count;
            // A single distinct value is returned without being written to the operation.
            if (sfCount == 1)
            {
                // Only one speed/feed defined. Set the operation speed/feed to this one.
                outSpeedFeed = sfList[0];
                return;
            }

            // Several values force a choice, which UpdateSpeedFeed saves before returning. This
            // branch also runs when setOperationNumber is 0, and the title then reads "Operation
            // 0".
            if (sfCount > 1)
            {
                // Speed/feed must be selected.
                var dl = new SelectList_Form {NumberColumns = 1};
                dl.AddColumn("Speed/Feed");
                dl.SetTitle($"Select Speed/Feed for Operation {setOperationNumber}");

                foreach (var sf in sfList)
                {
                    dl.ColumnData_1 = sf;
                    dl.AddRow();
                }

                // ReSharper disable once UnusedVariable
                var retVal = dl.SetListType(1);

                if (dl.ShowDialog() == DialogResult.OK)
                {
                    // Set the operations' speed/feed.
                    outSpeedFeed = dl.ColumnValue_1;
                    new TablePartOperation().UpdateSpeedFeed(setPartNumber, setAlternateKey, setVersion,
                        setState, setOperationNumber, outSpeedFeed);
                    return;
                }
                
                outSpeedFeed = string.Empty;
                // Cancelling clears the output and throws instead of returning an empty value.
                throw new ApplicationException("Speed/feed not selected.");
            }
           
            // There are no speed/feed's defined.  Ask for one.
            var dlist = new DatabaseSelect
            {
                DatabaseCode = 14,
                FormTitle = "Speed/Feed"
            };
            // Reached only when the part's materials list no speed/feed at all.
            dlist.InitializeControl();
            dlist.ShowEdit = false;
            dlist.ShowNew = false;
            dlist.ShowCopy = false;
            dlist.ShowRename = false;
            dlist.ShowDelete = false;
            // An OK choice is saved to the operation as in the multi-value case, even when
            // setOperationNumber is 0.
            if (dlist.ShowDialog() == DialogResult.OK)
            {
                outSpeedFeed = dlist.SelectedItem;
                new TablePartOperation().UpdateSpeedFeed(setPartNumber, setAlternateKey, setVersion,
                    setState, setOperationNumber, outSpeedFeed);
            }
            else
            {
                outSpeedFeed = string.Empty;
                throw new ApplicationException("Speed/feed not selected.");
            }
        }

        #endregion
    }

    #endregion
}
