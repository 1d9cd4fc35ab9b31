/*
 * Keeps one DocumentDataManager per document ID and switches which one is active. Subclasses
 * supply the event manager, widget factory, sequencer, data model and the instance used for
 * lookups. SetDocument hides the previous active document's main window, then finds or creates the
 * manager for the given ID, shows its window and sends an active-document-changed hint.
 * CleanupDocument tears one manager down. The accessors resolve an ID through
 * GetInstance().GetDocument and return null or an empty string when nothing matches.
 */
namespace GuiFramework
{
  using System;
  using System.Linq;
  using System.Collections.Generic;
  using GUI.Interface;
  using GuiFramework.RefDefinitions;

	public abstract class BaseGuiApp
	{
		public IEventManager HostEventManager { get; private set; }
		/// <summary>
		/// Holds one entry per document ID. SetDocument adds entries, CleanupDocument removes them,
		/// and lookups take the first match.
		/// </summary>
		protected List<DocumentDataManager> listDocManagers;
		protected DocumentDataManager ActiveDocument { get; private set; }

		protected BaseGuiApp ()
		{
			HostEventManager = CreateEventManager ();
			listDocManagers = new List<DocumentDataManager> ();
			ActiveDocument = null;
		}

		/// <summary>
		/// Rebuilds the host event manager if Cleanup cleared it, so the new widget manager shares
		/// the event manager with those created after it.
		/// </summary>
		protected WidgetManager CreateWidgetManager (UIntPtr docID)
		{
			if (HostEventManager == null)
				HostEventManager = CreateEventManager ();

			WidgetManager widgetMgr = new WidgetManager (docID, CreateWidgetFactory (), HostEventManager, CreateWidgetSequencer ());
			return widgetMgr;
		}

		protected abstract IGuiDataModel CreateDataModel (UIntPtr docID);
		protected abstract IEventManager CreateEventManager ();
		protected abstract IWidgetFactory CreateWidgetFactory ();
		protected abstract BaseWidgetSequencer CreateWidgetSequencer ();
		protected abstract BaseGuiApp GetInstance ();

		public void SetDocument (UIntPtr docID, string cadFileName, int DocType, bool bIsPLMPart, bool bIsMultiBodyPart)
		{
			DfmDocType_e eDocType = (DfmDocType_e)DocType;
			//Hide previous Active Document
			if (ActiveDocument != null) {
				WidgetManager oldWidgetManager = ActiveDocument.GetWidgetManager ();
				oldWidgetManager.HideMainWindow ();
			}
			// The active document is cleared before the name check, so a blank file name hides the
			// old window and leaves no document active.
			ActiveDocument = null;
			//Set and Show current Active Document
			if (!String.IsNullOrEmpty (cadFileName) && !String.IsNullOrWhiteSpace (cadFileName)) {
				//Verify if Document Manager contains the DocID;
				if (listDocManagers == null) {
					Log.WriteLog (LogCategory.ERROR, "Document List can be empty for shall not be NULL.");
					return;
				}
				DocumentDataManager docMgr = listDocManagers.Where (doMgr => doMgr.DocID == docID).FirstOrDefault ();
				
				// A known ID keeps its widget manager and data model, and only its file name is
				// replaced. For example, activating docID 5 again under a new name reuses its
				// existing window.
				if (docMgr == null) {
					WidgetManager widgetMgr = CreateWidgetManager (docID);
					docMgr = new DocumentDataManager (docID, cadFileName, widgetMgr, CreateDataModel (docID), eDocType, bIsPLMPart, bIsMultiBodyPart);
					listDocManagers.Add (docMgr);
				} else {
					docMgr.SetCadFileName (cadFileName);
				}
				ActiveDocument = docMgr;
				WidgetManager currentWidgetManager = ActiveDocument.GetWidgetManager ();
				currentWidgetManager.ShowMainWindow ();
				// The hint is sent only after ActiveDocument is set and the window is shown, so
				// handlers see the new document.
				currentWidgetManager.OnUpdate (new Hint (HintType.ACTIVE_DOCUMENT_CHANGED));
				Log.WriteLog (LogCategory.INFO, String.Format ("Current Active Document: {0}, DocID:{1}", cadFileName, docID));
			}
		}

		public void CleanupDocument (UIntPtr docID)
		{
			if (listDocManagers == null) {
				Log.WriteLog (LogCategory.ERROR, "Document List can be empty for shall not be NULL.");
				return;
			}
			var docMgr = listDocManagers.Where (doMgr => doMgr.DocID == docID).FirstOrDefault ();
			if (docMgr != null) {
				// The flag stays raised while Cleanup runs, so code called during teardown can
				// tell the document is closing. It is reset after the manager has left the list.
				docMgr.IsDocumentCloseInProgress = true;
				docMgr.Cleanup ();
				listDocManagers.Remove (docMgr);
				docMgr.IsDocumentCloseInProgress = false;
			}
		}
		public DocumentDataManager GetDocument(UIntPtr docID)
		{
			var docMgr = listDocManagers.Where (doMgr => doMgr.DocID == docID).FirstOrDefault ();
			return docMgr;
		}

		public WidgetManager GetWidgetManager (UIntPtr docID)
		{
			WidgetManager widgetMgr = null;
			// The lookup goes through the subclass's instance rather than this object. A null
			// instance or an unknown ID yields null.
			BaseGuiApp guiMgr = GetInstance ();
			if (guiMgr != null) {
				DocumentDataManager docMgr = guiMgr.GetDocument (docID);
				if(docMgr != null)
					widgetMgr = docMgr.GetWidgetManager();
			}
			return widgetMgr;
		}

		public IGuiDataModel GetDataModel(UIntPtr docID)
		{
			IGuiDataModel dataModel = null;
			BaseGuiApp guiMgr = GetInstance();
			if (guiMgr != null) {
				DocumentDataManager docMgr = guiMgr.GetDocument(docID);
				if (docMgr != null)
					dataModel = docMgr.GetDataModel();
			}
			return dataModel;
		}

		public string GetDocFileName (UIntPtr docID)
		{
			string docFileName = string.Empty;
			BaseGuiApp guiMgr = GetInstance ();
			if (guiMgr != null) {
				DocumentDataManager docMgr = guiMgr.GetDocument (docID);
				if (docMgr != null)
					docFileName = docMgr.CadFileName;
			}
			return docFileName;
		}

		/// <summary>
		/// Only drops the event manager, and the next CreateWidgetManager builds a new one.
		/// Document managers are removed from the list without their own Cleanup being called.
		/// </summary>
		public virtual void Cleanup ()
		{
			HostEventManager = null;
			listDocManagers.Clear ();
		}

		public string SetIsMultiBodyPart (UIntPtr docID, bool iIsMultiBodyPart)
		{
			string docFileName = string.Empty;
			BaseGuiApp guiMgr = GetInstance ();
			if (guiMgr != null) {
				DocumentDataManager docMgr = guiMgr.GetDocument (docID);
				if (docMgr != null)
					docMgr.IsMultibodyPartFile = iIsMultiBodyPart;
			}
			return docFileName;
		}

        /// <summary>
        /// Does nothing when the instance or the ID is not found.
        /// </summary>
        public void SetUserID(UIntPtr docID, string userID)
        {
            BaseGuiApp guiMgr = GetInstance();
            if (guiMgr != null)
            {
                DocumentDataManager docMgr = guiMgr.GetDocument(docID);
                if (docMgr != null)
                    docMgr.userID = userID;
            }
        }

	}
}
