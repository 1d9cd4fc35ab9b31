/*
 * Forwards native-side requests about documents, results and workflow state to a GuiConnector
 * returned by GetConnectorInstance_CLR. Every wrapper first calls IsCurrentDomainDefault and stops
 * unless the code runs in the default AppDomain. It then fetches the connector and calls the
 * connector method of the same name only if the connector is not null. When either check fails,
 * void wrappers drop the request with no signal. Bool wrappers return a fixed fallback instead:
 * false for most, but true for IsAnalysisRunningInBackground. The class keeps no state between
 * calls, and each docID is passed through unchanged.
 */
using System;
using GuiBridge;

internal partial class Module1
{
	/// <summary>
	/// This is the gate every wrapper below uses. It returns true only in the process's default
	/// AppDomain, so calls made from any other domain never reach the connector.
	/// </summary>
	internal static bool IsCurrentDomainDefault()
	{
		AppDomain currentDomain = AppDomain.CurrentDomain;
		bool isDefaultApp = currentDomain.IsDefaultAppDomain();

		return isDefaultApp;
	}

	internal static unsafe void LaunchWindow(HWND__* hOwner, HWND__* iCADMainWindow, ulong docID, CostModuleInitialiseStatus iStatus, DFMModuleInitialiseStatus iDfmStatus, int iIsMultibodyPartFile)
	{
		if (!IsCurrentDomainDefault())
			return;

		GuiBridge.GuiConnector connector = GetConnectorInstance_CLR();

		if (null != connector)
		{
			// Wrapping the native handles in IntPtr neither copies nor checks them. A null hOwner
			// or iCADMainWindow arrives at ShowInputWindow as IntPtr.Zero, and the status values
			// and multibody flag go through as given.
			System.IntPtr hparent = new System.IntPtr(hOwner);
			System.IntPtr hIcadWindow = new System.IntPtr(iCADMainWindow);
			connector.ShowInputWindow(hparent, hIcadWindow, docID, iStatus , iDfmStatus , iIsMultibodyPartFile);
		}
	}

	internal static void CloseDocument(ulong docID)
	{
		if (!IsCurrentDomainDefault())
			return;

		GuiBridge.GuiConnector connector = GetConnectorInstance_CLR();

		if (null != connector)
		{
			connector.CloseDocument(docID);
		}
	}
	internal static void CloseAllDocuments()
	{
		if (!IsCurrentDomainDefault())
			return;

		GuiBridge.GuiConnector connector = GetConnectorInstance_CLR();

		if (null != connector)
		{
			connector.CloseAllDocuments();
		}
	}
	internal static void SetDocument(ulong docID)
	{
		if (!IsCurrentDomainDefault())
			return;

		GuiBridge.GuiConnector connector = GetConnectorInstance_CLR();

		if (null != connector)
		{
			connector.SetDocument(docID);
		}
	}
	/// <summary>
	/// errorCode is forwarded as given. The caller cannot tell whether the connector was reached,
	/// because the method returns nothing in either case.
	/// </summary>
	internal static void PopulateCostResults(ulong docID, DFXExecutionStatus_e errorCode)
	{
		if (!IsCurrentDomainDefault())
			return;

		GuiBridge.GuiConnector connector = GetConnectorInstance_CLR();

		if (null != connector)
		{
			connector.PopulateCostResults(docID,errorCode);
		}
	}

	internal static void PopulatePotentialSavingsResults(ulong inDocID)
	{
		if (!IsCurrentDomainDefault())
			return;

		GuiBridge.GuiConnector connector = GetConnectorInstance_CLR();

		if (null != connector)
		{
			connector.PopulatePotentialSavingsResults(inDocID);
		}
	}

	internal static void PopulateCheckmateResults(ulong inDocID)
	{
		if (!IsCurrentDomainDefault())
			return;

		GuiBridge.GuiConnector connector = GetConnectorInstance_CLR();

		if (null != connector)
		{
			connector.PopulateCheckmateResults(inDocID);
		}
	}

	internal static void ShowPotentialSavingsCalcProgress(ulong inDocID)
	{
		if (!IsCurrentDomainDefault())
			return;

		GuiBridge.GuiConnector connector = GetConnectorInstance_CLR();

		if (null != connector)
		{
			connector.ShowPotentialSavingsCalcProgress(inDocID);
		}
	}

	internal static void PopulateDfxResults(ulong docID)
	{
		if (!IsCurrentDomainDefault())
			return;

		GuiBridge.GuiConnector connector = GetConnectorInstance_CLR();

		if (null != connector)
		{
			connector.PopulateDfxResults(docID);
		}
	}

	/// <summary>
	/// Unlike LaunchWindow's handles, the DFXEntity pointer goes to the connector as a raw pointer.
	/// It is not checked for null here.
	/// </summary>
	internal static unsafe void PopulateSelectedEntity(ulong docID, DFXEntity* iDFXEnt)
	{
		if (!IsCurrentDomainDefault())
			return;

		GuiBridge.GuiConnector connector = GetConnectorInstance_CLR();

		if (null != connector)
		{
			connector.PopulateSelectedEntity(docID, iDFXEnt);
		}
	}

	internal static unsafe void UpdateArrowData(ulong inDocID, DFXEntity* iDFXEnt)
	{
		if (!IsCurrentDomainDefault())
			return;

		GuiBridge.GuiConnector connector = GetConnectorInstance_CLR();

		if (null != connector)
		{
			connector.UpdateArrowData(inDocID, iDFXEnt);
		}
	}

	internal static bool IsAnalysisRunningInBackground()
	{
		// The fallback is true, not false. Outside the default domain, or when there is no
		// connector, callers are told analysis is running.
		bool isReentrant = true;
		if (!IsCurrentDomainDefault())
			return isReentrant;

		GuiBridge.GuiConnector connector = null;
		
		{
			connector = GetConnectorInstance_CLR();
			
			if (null != connector)
			{
				isReentrant = connector.IsAnalysisRunningInBackground();
			}
		}

		return isReentrant;
	}

	internal static bool PopulateDefaultEntity(ulong docID)
	{
		// Returns false both when the connector answers false and when it could not be asked. A
		// false result therefore does not say which case occurred, and the same holds for the
		// other bool wrappers below that start from false.
		bool returnValue = false;
		if (!IsCurrentDomainDefault())
			return returnValue;

		GuiBridge.GuiConnector connector = GetConnectorInstance_CLR();

		if (null != connector)
		{
			returnValue = connector.PopulateDefaultEntity(docID);
		}

		return returnValue;
	}

	internal static bool PopulateMachiningRegion(ulong docID)
	{
		bool returnValue = false;
		if (!IsCurrentDomainDefault())
			return returnValue;

		GuiBridge.GuiConnector connector = GetConnectorInstance_CLR();

		if (null != connector)
		{
			returnValue = connector.PopulateMachiningRegion(docID);
		}

		return returnValue;
	}

	internal static bool PopulateComponentSelection(ulong docID)
	{
		bool returnValue = false;
		if (!IsCurrentDomainDefault())
			return returnValue;

		GuiBridge.GuiConnector connector = GetConnectorInstance_CLR();

		if (null != connector)
		{
			returnValue = connector.PopulateComponentSelection(docID);
		}

		return returnValue;
	}

	internal static bool PopulateFeatures(ulong docID)
	{
		bool returnValue = false;
		if (!IsCurrentDomainDefault())
			return returnValue;

		GuiBridge.GuiConnector connector = GetConnectorInstance_CLR();

		if (null != connector)
		{
			returnValue = connector.PopulateFeatures(docID);
		}

		return returnValue;
	}

	/// <summary>
	/// status is a GeoCompletionStatus_e, a different type from the DFXExecutionStatus_e taken by
	/// PopulateCostResults and ResetWorkflowExecution. It is forwarded unchanged.
	/// </summary>
	internal static void UpdateExecutionStatus(ulong docID, GeoCompletionStatus_e status)
	{
		if (!IsCurrentDomainDefault())
			return;

		GuiBridge.GuiConnector connector = GetConnectorInstance_CLR();

		if (null != connector)
		{
			connector.UpdateExecutionStatus(docID, status);
		}
	}

	internal static bool PopulateMoldFaceClassificationResult(ulong docID)
	{
		bool returnValue = false;
		if (!IsCurrentDomainDefault())
			return returnValue;

		GuiBridge.GuiConnector connector = GetConnectorInstance_CLR();

		if (null != connector)
		{
			returnValue = connector.PopulateMoldFaceClassificationResult(docID);
		}

		return returnValue;
	}

	internal static bool PopulateEditMachiningSetupData(ulong docID)
	{
		bool returnValue = false;
		if (!IsCurrentDomainDefault())
			return returnValue;

		GuiBridge.GuiConnector connector = GetConnectorInstance_CLR();

		if (null != connector)
		{
			returnValue = connector.PopulateEditMachiningSetupData(docID);
		}

		return returnValue;
	}

	internal static bool HasUserCancelledWorkflow(ulong docID)
	{
		// Defaults to false, so when the connector cannot be asked, the workflow is treated as not
		// cancelled.
		bool returnValue = false;
		if (!IsCurrentDomainDefault())
			return returnValue;

		GuiBridge.GuiConnector connector = GetConnectorInstance_CLR();

		if (null != connector)
		{
			returnValue = connector.HasUserCancelledWorkflow(docID);
		}

		return returnValue;
	}

	/// <summary>
	/// If the domain check or the connector lookup fails, no reset happens and the caller gets no
	/// indication of it.
	/// </summary>
	internal static void ResetWorkflowExecution(ulong docID, DFXExecutionStatus_e errorCode)
	{
		if (!IsCurrentDomainDefault())
			return;

		GuiBridge.GuiConnector connector = GetConnectorInstance_CLR();

		if (null != connector)
		{
			connector.ResetWorkflowExecution(docID, errorCode);
		}
	}

	/// <summary>
	/// Skipped silently outside the default domain or when no connector is available, so callers
	/// cannot assume the UI was closed.
	/// </summary>
	internal static void CloseUI(ulong docID)
	{
		if (!IsCurrentDomainDefault())
			return;

		GuiBridge.GuiConnector connector = GetConnectorInstance_CLR();

		if (null != connector)
		{
			connector.CloseUI(docID);
		}
	}
}
