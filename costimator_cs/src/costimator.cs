/*
 * Wraps one EldaFen.Interop costimator object and forwards part, operation, detail, material,
 * plant, template and version calls to it. Most methods return the interop result unchanged.
 * PartNew is different: it runs the interop PartNew on a new thread and blocks on Join. It then
 * reports the success flag that the worker left in a shared field. AbortCostThread acts on the
 * thread made by the latest PartNew call.
 */
using System;
using System.Linq;
using EldaFen.Interop;
using System.Threading;

namespace costimator_cs
{
    public class costimator
    {
        /// <summary>
        /// Created once in the constructor and used by every method, so a part opened or created in
        /// one call stays open for the next.
        /// </summary>
        private EldaFen.Interop.ICostimator m_Costimator;
        /// <summary>
        /// Null until the first PartNew call, and replaced on each later call.
        /// </summary>
        private Thread m_costthread;
        /// <summary>
        /// This is cleared by PartNew before each run, set by calculatecost and read by PartNew after Join. Join guarantees that
        /// the worker's write is visible when PartNew reads it.
        /// </summary>
        private bool m_costexecutionsuccess;
        public costimator()
        {
            m_Costimator = new Costimator();
            m_costexecutionsuccess = false;
        }
        public bool PartNew(string iRequestXml)
        {
            // The bool that calculatecost returns is discarded, so the outcome reaches this method
            // only through m_costexecutionsuccess.
            m_costthread = new Thread(() => calculatecost(iRequestXml));
            // Cleared before Start so that a true left by an earlier run can't be reported for
            // this one.
            m_costexecutionsuccess = false;
            m_costthread.Start();
            // Blocks the caller until the worker ends, so PartNew is synchronous to its caller
            // even though the work runs on another thread.
            m_costthread.Join();
            if (m_costexecutionsuccess)
            {
                return true;
            }
            return false;
            
        }
        public bool AbortCostThread()
        {
            try {
                // If PartNew has never run, m_costthread is null, and the exception it throws is
                // caught so this returns false.
                m_costthread.Abort();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        private bool calculatecost(string iRequestXml)
        {
            m_costexecutionsuccess = m_Costimator.PartNew(iRequestXml);
            return m_costexecutionsuccess;
        }
        public bool GetDatabaseVersion(out string oDatabaseVersion)
        {
            // The result comes back only through the out parameter, and the method returns true
            // whenever the interop call doesn't throw.
            oDatabaseVersion = m_Costimator.GetVersionDatabase();
            return true;
        }
        public bool GetVersion(out string oVersion)
        {
            oVersion = m_Costimator.GetVersion();
            return true;
        }
        public bool SetXmlResponseFile(string iResponseXml)
        {
            return m_Costimator.SetXmlResponseFile(iResponseXml);
        }

        public bool PartClose()
        {
            return m_Costimator.PartClose();
        }
        public double GetMaterialDensity(string iMaterialNumber)
        {
            return m_Costimator.GetMaterialDensity(iMaterialNumber);
        }
        public bool IsMaterialPresent(string iMaterialNumber)
        {
            return m_Costimator.IsMaterialPresent(iMaterialNumber);
        }
        public int PartOperationAdd(int iOperationNo)//to add a new operation at the indexed position
        {
            return m_Costimator.PartOperationAdd(iOperationNo);
        }
        public int PartDetailAdd(int iOperationNo)
        {
            // Passes -1 as the second argument on every call, so callers can't pass their own
            // value for it.
            return m_Costimator.PartDetailAdd(iOperationNo, -1);
        }
        public bool PartOperationDelete(int iOperationNo)
        {
            return m_Costimator.PartOperationDelete(iOperationNo);
        }
        public bool PartDetailDelete(int iOperationNo, int iDetailNo)
        {
            return m_Costimator.PartDetailDelete(iOperationNo, iDetailNo);
        }
        //Additional functionality
        public string[] GetPlantList()
        {
            return m_Costimator.GetPlantList();
        }
        public string[] GetMaterialFamilyList()
        {
            return m_Costimator.GetMaterialFamilyList();
        }
        public string[] GetMaterialNumberList(string iMaterialNumber)
        {
            return m_Costimator.GetMaterialNumberList(iMaterialNumber);
        }
        public bool PartSave()
        {
            return m_Costimator.PartSave();
        }
        public bool PartOpen(string iPartNumber)
        {
            // Passes null and 0 as the interop call's last two arguments, so only the part number
            // comes from the caller.
            return m_Costimator.PartOpen(iPartNumber, null, 0);
        }
        public bool PartDetailEdit(int iOperationNo, int iDetailNo)
        {
            return m_Costimator.PartDetailEdit(iOperationNo, iDetailNo);
        }
        /// <summary>
        /// Makes the same call as PartClose.
        /// </summary>
        public bool ClosePart()
        {
            return m_Costimator.PartClose();
        }
        public bool PartDetailMove(int iOperationNoFrom, int iOperationNoTo, int iDetailNoFrom, int iDetailNoTo)
        {
            return m_Costimator.PartDetailMove(iOperationNoFrom, iOperationNoTo, iDetailNoFrom, iDetailNoTo);
        }
        public string[] GetTemplateList(string iProcess)
        {
            return m_Costimator.GetTemplateList(iProcess);
        }
        public string GetErrorMessage()
        {
            return m_Costimator.GetErrorMessage();
        }
    }
}
