/*
 * Supplies a three-level tree of cost data for one document through GetChildren and HasChildren.
 * The constructor captures the document's operation list once, and every later call asks that list
 * for its operations again, so rows reflect the list at the moment they are enumerated. Top-level
 * rows are OperationData, one per operation. An operation row expands into a Setupandparent row
 * followed by a Detailandparent row, and a Detailandparent row expands into one DetailchildParent
 * per detail entry. Setup rows have no children, and costs are rounded to three decimals for
 * display.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using TreeListView.CTRL.Tree;

namespace GUI.ViewModels
{
    #region AddOperation Model
    class AddOperationModel : ITreeModel
    {
        #region Member Variabes

        /// <summary>
        /// Stays null when the document has no GuiDataModel or that model has no operation list;
        /// GetChildren then yields nothing.
        /// </summary>
        ICostOperationList operationlist;        
        #endregion

        #region Declarations
        public AddOperationModel(nuint docID)
        {

            GUIApp guiApp = GUIApp.GetGuiAppInstance();

            // The `as` cast gives null for a model of any other type, which also leaves the list
            // unset.
            HelperClasses.GuiDataModel model = guiApp.GetDataModel(docID) as HelperClasses.GuiDataModel;
            if (model == null)
                return;

            ICostOperationList operationList = model.OperationList;
            if (operationList == null)
                return;
            operationlist = operationList;
        }

        /// <summary>
        /// This is an iterator, so nothing below runs until the result is enumerated, and each
        /// enumeration builds fresh row objects. The runtime type of the parent selects the level.
        /// A Setupandparent, or any other type, matches no branch and yields nothing.
        /// </summary>
        public System.Collections.IEnumerable GetChildren(object parent)
        {

            OperationData operation = parent as OperationData;
            Setupandparent setupandpareParent = parent as Setupandparent;
            Detailandparent detailandparent = parent as Detailandparent;
            ICostOperationList operationlist1 = operationlist;
            if (operationlist1 == null)
                yield break;
            List<ICostOperation> Operations = operationlist1.GetOperationlist();

            if (parent == null)
            {
                for (int i = 0; i < Operations.Count; i++)
                {
                    ICostOperation Operation = Operations[i];

                    string OpName = Operation.GetOperationName();
                    // Rounded to three places, so 12.34567 becomes 12.346. The time is kept as
                    // text here, unlike the double times at the lower levels.
                    double OpCost = Math.Round(Operation.GetoperationCost(), 3);
                    string OpTime = Operation.GetopertaionTime().ToString();
                    int OpID = Operation.GetOperationId();
                    var Op = new OperationData
                    {
                        Name = OpName,
                        Data = OpCost,
                        Time = OpTime,
                        ID = OpID


                    };

                    yield return Op;
                }
            }
            else if (operation != null)
            {
                string dname = operation.Name;
                // Only rows whose name contains "Op" expand, using an ordinal, case-sensitive
                // test. This matches the test in HasChildren.
                if (dname.Contains("Op"))
                {
                    for (int i = 0; i < Operations.Count; i++)
                    {

                        ICostOperation operation1 = Operations[i];

                        // Operations are matched by name, not ID. If two operations share a name,
                        // each adds its own setup and detail pair under the same row.
                        if (operation.Name == operation1.GetOperationName())
                        {
                            ///// Setup Cost
                            ISetupandparent setup = operation1.GetSetup();

                            String setupname = setup.GetSetupName();
                            double setupcost = Math.Round(setup.GetSetupCost(), 3);
                            double setuptime = setup.GetSetupTime();
                            ICostOperation costoperation = setup.GetCostOperation();



                            var setupandparent = new Setupandparent
                            {
                                Name = setupname,
                                Data = setupcost,
                                Time = setuptime,
                                costoperation = costoperation

                            };

                            // The setup row is yielded before the detail row, so it is listed
                            // first.
                            yield return setupandparent;

                            //// Details Cost

                            string detailname = operation1.GetDetail().GetDetailName();
                            double detailcost = Math.Round(operation1.GetDetail().GetDetailCost(), 3);
                            double detailtime = operation1.GetDetail().GetDetailTime();

                            // The detail row carries the operation itself, so expanding it can
                            // locate that operation's detail list.
                            var Parent = new Detailandparent
                            {
                                Name = detailname,
                                Data = detailcost,
                                Time = detailtime,
                                costoperation = operation1
                            };


                            yield return Parent;
                        }

                    }
                }

            }
            else if (detailandparent != null)
            {
                if (parent is Detailandparent)
                {


                    for (int i = 0; i < Operations.Count; i++)
                    {
                        ICostOperation operation1 = Operations[i];

                        ICostOperation Detailoperation = detailandparent.GetCostOperation();
                        // Compares by reference with the operation the detail row reports. Only
                        // the matching operation's details are listed.
                        if (Detailoperation == operation1)
                        {
                            IDetailCostlist detaillist = operation1.GetOperationdetails();
                            List<IDetail> details = detaillist.GetDetailCostlist();
                            for (int j = 0; j < details.Count; j++)
                            {
                                IDetail detail = details[j];
                                string detailchildname = detail.GetDetailChildName();
                                double detailchildcost = Math.Round(detail.GetDetailChildCost(), 3);
                                double detailchildtime = detail.GetDetailChildTime();
                                Int64 detailId = detail.GetDetailID();

                                // Each entry keeps its detail ID and a back-reference to its
                                // owning operation.
                                var DetailchildParent = new DetailchildParent
                                {
                                    Name = detailchildname,
                                    Data = detailchildcost,
                                    Time = detailchildtime,
                                    DetailID = detailId,
                                    costoperation = operation1
                                };

                                yield return DetailchildParent;
                            }
                        }



                    }
                }
            }







        }

        /// <summary>
        /// Answers from the parent's type without building rows. Operation rows use the same name
        /// test, and setup rows always return false. Detail rows return true when the matching
        /// operation has at least one detail entry. Any other parent, including null, returns
        /// false.
        /// </summary>
        public bool HasChildren(object parent)
        {
            bool Haschild = false;
            OperationData operation = parent as OperationData;
            Setupandparent setupandpareParent = parent as Setupandparent;
            Detailandparent detailandparent = parent as Detailandparent;
            ICostOperationList operationlist1 = operationlist;            
            List<ICostOperation> Operations = operationlist1.GetOperationlist();

            if (operation != null)
            {
                string dname = operation.Name;
                if (dname != null && dname.Contains("Op"))
                {
                    return true;
                }

            }
            else if (setupandpareParent != null)
            {
                return Haschild;
            }
            else if (detailandparent != null)
            {
                for (int i = 0; i < Operations.Count; i++)
                {
                    ICostOperation operation1 = Operations[i];

                    ICostOperation Detailoperation = detailandparent.GetCostOperation();
                    if (Detailoperation == operation1)
                    {
                        IDetailCostlist detaillist = operation1.GetOperationdetails();
                        List<IDetail> details = detaillist.GetDetailCostlist();
                        int count = details.Count;
                        if (count > 0)
                            Haschild = true;
                        // The loop stops at the first matching operation, so only that operation's
                        // details are counted.
                        break;
                    }

                }


                return Haschild;
            }

            return Haschild;

        }
        #endregion
    }
    #endregion

    #region OperationData
    /// <summary>
    /// Top-level row. Data holds the rounded cost as a boxed double, and Time holds the time as
    /// text.
    /// </summary>
    public class OperationData
    {
        #region Properties
        public string Name { get; set; }
        public object Data { get; set; }
        public string Time { get; set; }
        public int ID { get; set; }
 
        #endregion
    }
    #endregion

    #region Detail and Parent Class
    /// <summary>
    /// Leaf row for one detail entry of an operation.
    /// </summary>
    public class DetailchildParent
    {
        #region Properties
        public string Name { get; set; }
        public double Data { get; set; }
        public double Time { get; set; }
        public Int64 DetailID { get; set; }
        public ICostOperation costoperation { get; set; }
        #endregion
    }
    #endregion
}
