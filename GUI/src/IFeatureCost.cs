using System;
using System.Collections.Generic;
using GuiFramework;

namespace GUI
{
    #region CostSavingDetails for MFG Cost Calculation Report
    /// <summary>
    /// Holds one rule's saving for the report. Values are fixed at construction, and only the
    /// formatted text of the saving is exposed.
    /// </summary>
    public class FeatureCostSavingDetails
    {
   
        public int RuleId { get; private set; }
        public string RuleName { get; private set; }
        public string CostSaving
        {
            get
            {
                // Rounds to three places, then pads to exactly three decimals, e.g. 12.34567 gives
                // "12.346" and 2 gives "2.000". No format provider is passed, so the decimal
                // separator follows the current culture.
                return string.Format("{0:0.000}", (Math.Round(costSaving, 3)));
            }
        }
        double costSaving;
        public FeatureCostSavingDetails(int ruleId, string ruleName, double costSaved)
        {
            RuleId = ruleId;
            RuleName = ruleName;
            costSaving = costSaved;
        }
    }
    #endregion
    #region CostCalculation

    /// <summary>
    /// This Dateil costlist contains only the Costdetails of the mfg cost operation.
    /// This class contains list of the details under an operation
    /// </summary>
    class Detailcostlist : IDetailCostlist
    {
        List<IDetail> detail = null;


        public Detailcostlist()
        {
            detail = new List<IDetail>();
        }
        public void Add(IDetail iDetail)
        {
            detail.Add(iDetail);
        }
        public List<IDetail> GetDetailCostlist()
        {
            // Returns the live list in insertion order. Callers adding or removing entries change
            // the operation's details.
            return detail;
        }

    }

    /// <summary>
    /// This dettail class contains only the cost details of the mfg cost operation
    /// </summary>
    class Detailcost : IDetail
    {
        
       
        string childdetailname;
        double childdetailcost;

        double childdetailTime;

        public string Name
        {
            get;
            set;
        }

        public object Data
        {
            get;
            set;
        }

        public double Time
        {
            get;
            set;
        }

        public long DetailID
        {
            get;
            set;
        }


        /// <summary>
        /// Sets the name of a detail/childdetail in cost operation
        /// </summary>
        /// <param name="name"></param>
        public void SetDetailChildName(string name)
        {
            childdetailname = name;
            Name = name;
        }
        public string GetDetailChildName()
        {
            return childdetailname;
        }


        public void SetDetailChildTime(double time)
        {
            childdetailTime = time;
            Time = time;
        }
        public double GetDetailChildTime()
        {
            return childdetailTime;
        }

        /// <summary>
        /// Sets the cost of a detail/childdetail in cost operation
        /// </summary>
        /// <param name="cost"></param>
        public void SetDetailChildCost(double cost)
        {
            childdetailcost = cost;
            // Data holds the cost boxed as object, so readers must unbox it as double.
            Data = cost;
        }
        public double GetDetailChildCost()
        {
            return childdetailcost;
        }

        /// <summary>
        /// Sets the detail feature id
        /// </summary>
        /// <param name="id"></param>
        public void SetDetailID(long id)
        {
            DetailID = id;
        }
        public long GetDetailID()
        {
            return DetailID;
        }
    }
    /// <summary>
    /// CostOperation class contains the
    /// 1.Setupandparent class
    /// 2.Detailandparent class
    /// 3.List of the detail costs
    /// </summary>
    public class CostOperation : ICostOperation
    {
        string operationName;
        double operationCost;
        double operationTime;
       
        ISetupandparent setup;
        IDetailandparent detail;
        int operationId;

        IDetailCostlist detaillist = null;


        /// <summary>
        /// creates the detail list, setup and detail classes and sets the operation id to -1
        /// </summary>
        public CostOperation()
        {
            detaillist = new Detailcostlist();

            // These default children are not linked back to this operation. Their GetCostOperation
            // returns null until SetCostOperation is called.
            setup = new Setupandparent();
            detail = new Detailandparent();

            // -1 marks an operation whose id has not been assigned through SetOperationId.
            operationId = -1;


        }


        /// <summary>
        /// Sets the time for the operation class
        /// </summary>
        /// <param name="time"></param>
        public void SetOpertaionTime(double time)
        {
            operationTime = time;
        }

        public double GetopertaionTime()
        {
            return operationTime;
        }

        public void SetOperationName(string name)
        {
            operationName = name;
        }
        public string GetOperationName()
        {
            return operationName;
        }



        public void SetSetup(ISetupandparent obj)
        {
            setup = obj;
        }
        public ISetupandparent GetSetup()
        {
            return setup;
        }

        public void SetDetail(IDetailandparent obj)
        {
            detail = obj;
        }
        public IDetailandparent GetDetail()
        {
            return detail;
        }

        public void SetoperationCost(double cost)
        {
            operationCost = cost;
        }
        public double GetoperationCost()
        {
            return operationCost;
        }


        public int GetOperationId()
        {
            return operationId;
        }



        /// <summary>
        /// detailID defaults to -1 when the detail has no feature id.
        /// </summary>
        public void SetOperationdetails(string name, double cost,double Time, int detailID=-1)
        {

            IDetail detailobj = new GUI.Detailcost();
            // Each setter also mirrors its value into Name, Data or Time, so both the getters and
            // the properties return the same values.
            detailobj.SetDetailChildCost(cost);
            detailobj.SetDetailChildName(name);
            detailobj.SetDetailChildTime(Time);
            detailobj.SetDetailID(detailID);


            detaillist.Add(detailobj);
        }
        public IDetailCostlist GetOperationdetails()
        {
            return detaillist;
        }

        public void SetOperationId(int id)
        {
            operationId = id;
        }
    }

    /// <summary>
    /// Setup is the child of the operation class.
    /// </summary>
    public class Setupandparent : ISetupandparent
    {
        double setupcost;
        string setupname;
        double setuptime;
         /// <summary>
         /// Back-reference to the owning operation; it stays null until SetCostOperation is called.
         /// </summary>
         public ICostOperation costoperation;

         public string Name
         {
             get;
             set;
         }

         public object Data
         {
             get;
             set;
         }

         public double Time
         {
             get;
             set;
         }

        public double GetSetupCost()
        {
            return setupcost;
        }
        /// <summary>
        /// Sets the cost in the setup class.
        /// </summary>
        /// <param name="name"></param>
        public void SetSetupCost(double name)
        {
            setupcost = name;
            Data = setupcost;
        }
        /// <summary>
        /// Sets the setupname in the setup class.
        /// </summary>
        /// <param name="name"></param>
        public void SetSetupName(string name)
        {
            setupname = name;
            Name = setupname;
        }
        public string GetSetupName()
        {
            return setupname;
        }
        /// <summary>
        /// Sets the operation class to setup class
        /// </summary>
        /// <param name="op"></param>
        public void SetCostOperation(ICostOperation op)
        {
            costoperation = op;
        }

        public void SetSetupTime(double time)
        {
            setuptime = time;
            Time = time;
        }

        public double GetSetupTime()
        {
            return setuptime;
        }

        public ICostOperation GetCostOperation()
        {
            return costoperation;
        }
    }

    /// <summary>
    /// The detail and parent class contains the cost, name and time
    /// of the details of a cost operation.
    /// </summary>
    public class Detailandparent : IDetailandparent
    {
        double detailcost;
        string detailname;
        double detailTime;
        public ICostOperation costoperation;

        public string Name
        {
            get;
            set;
        }

        public object Data
        {
            get;
            set;
        }

        public double Time
        {
            get;
            set;
        }

        /// <summary>
        /// Constructor sets the cost and time to zero and the name to Details
        /// </summary>
        public Detailandparent()
        {
            detailcost = 0;
            detailname = "Details";
            detailTime = 0;
        }
        public double GetDetailCost()
        {
            return detailcost;
        }


        /// <summary>
        /// Sets the cost in the detail and parent class
        /// </summary>
        /// <param name="name"></param>
        public void SetDetailCost(double name)
        {
            detailcost = name;
            Data = detailcost;
        }

        public double GetDetailTime()
        {
            return detailTime;
        }

        public void SetDetailTime(double time)
        {
            detailTime = time;
            Time = time;
        }
        public void SetDetailName(string name)
        {
            detailname = name;
            Name = detailname;
        }
        public string GetDetailName()
        {
            return detailname;
        }
        public void SetCostOperation(ICostOperation op)
        {
            costoperation = op;
        }
        public ICostOperation GetCostOperation()
        {
            return costoperation;
        }
    }
    #endregion

    #region DfmreadList (List of the mfg cost operations)
    public class CostOperationList : ICostOperationList
    {
        int operationId;
        /// <summary>
        /// Static, so one counter is shared by every CostOperationList. Ids keep rising across
        /// instances, and Clear or Delete never reset them.
        /// </summary>
        static int operationCounter = 0;
        List<ICostOperation> oprlist = null;
     

        /// <summary>
        /// Constructor of the list of cost operations
        /// </summary>
        public CostOperationList()
        {
            oprlist = new List<ICostOperation>();
         
            
        }
        public void Add(ICostOperation iOperation)
        {
                     
            oprlist.Add(iOperation);
            // Only records the count of the latest Add in this list. It does not assign anything
            // to the added operation, whose own id stays as set by SetOperationId (-1 by default).
            operationId = ++operationCounter;
        }
        public List<ICostOperation> GetOperationlist()
        {
            // Returns the live list, so changes made by the caller change this collection.
            return oprlist;
        }

        public void Delete(string iOperationName)
        {
            // Removes only the first operation whose name matches exactly, by case-sensitive
            // ordinal comparison. An unmatched name leaves the list unchanged.
            foreach (ICostOperation item in oprlist)
            {
                if (iOperationName == item.GetOperationName())
                {
                    oprlist.Remove(item);
                    // Required: continuing the foreach after Remove would make the enumerator
                    // throw InvalidOperationException.
                    break;
                }
            }
        }

        /// <summary>
        /// Returns 0 if nothing has been added to this instance yet.
        /// </summary>
        public int GetOperaionId()
        {
            return operationId;
        }

        /// <summary>
        /// This routine clears the operation list.
        /// </summary>
        public void Clear()
        {
            if(oprlist.Count != 0)
                oprlist.Clear();
        }
    }
    #endregion


    #region ParameterList

    public class FeatureParameter 
    {
        public string ParameterName;
        public string ParameterValue;

        public FeatureParameter(string paramName, string paramValue)
        {
            ParameterName = paramName;
            ParameterValue = paramValue;
        }
    }
    #endregion
    #region EntityList

    /// <summary>
    ///  class to store feature entity
    /// </summary>
    public class FeatureEntity
    {
        public RefDefinitions.GeoEntityType_e EntityType;
        public int EntityID;
        /// <summary>
        /// Stores the native handle value as given. This class never releases it.
        /// </summary>
        public IntPtr DfmEntityID;

        public FeatureEntity(int type, int ID, IntPtr iDfmEntityID)
        {
            // The int is cast without a range check. A value with no named enum member is kept as
            // is.
            EntityType = (RefDefinitions.GeoEntityType_e)type;
            EntityID = ID;
            DfmEntityID = iDfmEntityID;
        }
    }
    #endregion
}
