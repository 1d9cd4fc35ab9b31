/*
 * Opens the dialogs that add or edit the details of one part operation, identified by the key
 * properties set on this object: part number, alternate key, version, state, route, operation and
 * detail number. AddNewDetail checks the key, copies plant, work center, material index and
 * speed/feed from the parent through TablePartDetail, and works out the next detail number. It
 * then opens a DatabaseSelect dialog in create mode and returns how many details that dialog
 * added. LaunchPartDetailEditor loads the detail, chooses an editor form by process code, and
 * after an OK marks the part as changed through TablePart.
 */
using JalviNor.Tables.Part;
using System.Windows.Forms;

namespace RaldaRa
{
    public class PartDetail
    {
        /// <summary>
        /// Default key values, which callers may overwrite; PartDetailModel's constructor sets the
        /// same three.
        /// </summary>
        public PartDetail ()
        {
            AlternateKey = "First";
            State = 1;
            Route = "Last";
        }

        public string PartNumber { get; set; }
        public string AlternateKey { get; set; }
        public int Version { get; set; }
        public int State { get; set; }
        public string Route { get; set; }
        public int Operation { get; set; }
        public int DetailNumber { get; set; }
        public int ProcessCode { get; set; }

        public string Plant { get; set; }
        public int MaterialIndex { get; set; }
        public string SpeedFeed { get; set; }
        public int DatabaseCode { get; set; }
        public string SelectedItem { get; set; }
        public string WorkCenterNumber { get; set; }
        /// <summary>
        /// Raised only by LaunchPartDetailEditor, once for each new detail confirmed with OK;
        /// AddNewDetail returns the dialog's own count and leaves this alone.
        /// </summary>
        public int NewDetailsAdded { get; set; }

        /// <summary>
        /// Returns the number of details the dialog reports as added, or 0 when validation or the
        /// detail-number lookup fails, with the reason left in JalviNor.ErrorCatch.Message.
        /// </summary>
        public int AddNewDetail ()
        {
            if (string.IsNullOrEmpty(PartNumber))
            {
                JalviNor.ErrorCatch.Message = "No Part number specified";
                return 0;
            }

            // Zero and negative operations are both rejected.
            if (Operation <= 0)
            {
                JalviNor.ErrorCatch.Message = "No Operation specified";
                return 0;
            }

            // get all info from open table based on parent
            JalviNor.TablePartDetail tablePartDetail = new JalviNor.TablePartDetail();
            tablePartDetail.GetMissingPartData(PartNumber, AlternateKey, Version, State, Route, Operation);

            Plant = tablePartDetail.ViewPlant;
            WorkCenterNumber = tablePartDetail.WorkCenterNumber;
            MaterialIndex = tablePartDetail.MaterialIndex;
            SpeedFeed = tablePartDetail.SpeedFeed;

            // Normally the new detail follows the current one: DetailNumber 3 gives 4.
            int detailNumber = DetailNumber + 1;

            // if -1 then get last detail number for detail to add
            if (DetailNumber < 0)
            {
                // Any negative DetailNumber asks the table for the last existing number instead,
                // for example 7, which the increment below turns into 8; with no existing detail
                // the method gives up and returns 0.
                if (!tablePartDetail.GetLastDetailNumber(PartNumber, AlternateKey, Version, State, Route, Operation,
                    out detailNumber))
                {
                    JalviNor.ErrorCatch.Message = "No existing Part Detail";
                    return 0;
                }

                detailNumber++;
            }

            DatabaseSelect databaseSelect = new DatabaseSelect
            {
                FormTitle = string.Format("Add Detail to {0} in Database: ", Operation),
                DatabaseCode = 0,
                ShowDatabaseBar = true,
                IsNew = true, // when false access existing, true create new
                IsPartDetail = true,
                PartNumber = PartNumber,
                AlternateKey = AlternateKey,
                Version = Version,
                State = State,
                Route = Route,
                Operation = Operation,
                DetailNumber = detailNumber,
                Plant = Plant,
                MaterialIndex = MaterialIndex,
                SpeedFeed = SpeedFeed,
                WorkCenter = WorkCenterNumber,
                KeepOpen = true
            };

            // SetDatabase is assigned only after InitializeControl has run.
            databaseSelect.InitializeControl();
            databaseSelect.SetDatabase = 46;
            DialogResult dialogResult = databaseSelect.ShowDialog();
            // The count is read whatever the dialog result was, so a cancelled dialog still
            // returns whatever it recorded.
            return databaseSelect.NewDetailsAdded;
        }

        public bool LaunchPartDetailEditor (bool isNew)
        {
            JalviNor.TablePartDetail tablePartDetail = new JalviNor.TablePartDetail();
            bool b = tablePartDetail.GetData(PartNumber, AlternateKey, Version, State, Route, Operation, DetailNumber);
        
            // these values are expected to be set from the table but if not then get them from parent part
            tablePartDetail.GetMissingPartData(PartNumber, AlternateKey, Version, State, Route, Operation);
            Plant = tablePartDetail.ViewPlant;
            WorkCenterNumber = tablePartDetail.WorkCenterNumber;
            MaterialIndex = tablePartDetail.MaterialIndex;
            SpeedFeed = tablePartDetail.SpeedFeed;
            // The detail text becomes the ItemName passed to either editor.
            SelectedItem = tablePartDetail.DetailText;

            // The table's "DatabaseCode" value is read only for an existing detail whose
            // ProcessCode was not already positive; for a new detail the caller must set
            // ProcessCode, or no editor opens.
            if (ProcessCode <= 0)
            {
                if (!isNew)
                    ProcessCode = tablePartDetail.GetInteger(PartNumber, AlternateKey, Version, State, Route, Operation, DetailNumber, "DatabaseCode");
            }

            bool changed = false;

            // Only 204 and 209 open an editor; any other code leaves changed false, so the method
            // returns false. Only the 204 editor receives the work center.
            switch (ProcessCode)
            {
                case 204:
                    PartDetailStandard partDetailStandard = new PartDetailStandard
                    {
                        PartNumber = PartNumber,
                        AlternateKey = AlternateKey,
                        Version = Version,
                        State = State,
                        Route = Route,
                        Operation = Operation,
                        DetailNumber = DetailNumber,
                        ItemName = SelectedItem,
                        IsNew = isNew,
                        WorkCenterNumber = WorkCenterNumber,
                        Plant = Plant
                    };

                    DialogResult worksheetResult = partDetailStandard.ShowDialog();

                    if (worksheetResult == DialogResult.OK)
                        changed = true;

                    break;
                case 209:
                    PartDetailModel partDetailModel = new PartDetailModel
                    {
                        PartNumber = PartNumber,
                        AlternateKey = AlternateKey,
                        Version = Version,
                        State = State,
                        Route = Route,
                        Operation = Operation,
                        DetailNumber = DetailNumber,
                        ItemName = SelectedItem,
                        IsNew = isNew,
                        Plant = Plant
                    };

                    if (partDetailModel.ShowDialog() == DialogResult.OK)
                        changed = true;
                    break;
            }

            // if changed then set up part as having changes
            if (changed)
            {
                // In new mode, each OK moves DetailNumber on by one, for example 5 to 6, so a
                // later call on the same object targets the next detail.
                if (isNew)
                {
                    NewDetailsAdded++;
                    DetailNumber++;
                }

                TablePart tablePart = new TablePart();
                // The part is flagged with literal version 0 and state 1 as arguments; if that
                // update fails, false is returned even though the editor closed with OK.
                if (!tablePart.UpdateHasChanged(PartNumber, AlternateKey, 0, 1, true))
                    return false;

                return true;
            }

            return false;
        }
    }
}
