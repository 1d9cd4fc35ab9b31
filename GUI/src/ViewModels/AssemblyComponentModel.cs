/*
 * Presents a document's assembly structure as a tree. The model holds only the document ID and
 * looks up the data model on every GetChildren call, so it always reads the current root
 * component. The root level yields that single top component, and each component expands into its
 * ChildComponents.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using TreeListView.CTRL.Tree;
using GUI.HelperClasses;
using System.Collections.ObjectModel;
namespace GUI.ViewModels
{
   public class AssemblyComponentModel : ITreeModel
    {
        #region Members Variables

        private nuint DocID;
        #endregion

        #region Declarations
        public AssemblyComponentModel(nuint docID)
        {
            this.DocID = docID;
        }

        public System.Collections.IEnumerable GetChildren(object parent)
        {

            AssemblyComponent assemblyComponent = parent as AssemblyComponent;
            GUIApp guiApp = GUIApp.GetGuiAppInstance();
            GuiDataModel dataModel = guiApp.GetDataModel(DocID) as GuiDataModel;
            if (dataModel == null)
                yield break;
            // Wraps the single root component in a one-item collection, so the top level has at
            // most one row. If the root is null, the check below yields nothing.
            ObservableCollection<AssemblyComponent> Assemblycomponents = new ObservableCollection<AssemblyComponent>() { dataModel.AssemblyCoponents};
            if (Assemblycomponents == null)
                yield break;
            ObservableCollection<AssemblyComponent> Assemblycomponents1 = Assemblycomponents;


          

                if (parent == null)
                {
                    for (int index = 0; index < Assemblycomponents1.Count; index++)
                    {
                        if (Assemblycomponents1[index] == null)
                            yield break;
                        yield return Assemblycomponents1[index];
                    }
                }
                else if (assemblyComponent != null)
                {
                    ObservableCollection<AssemblyComponent> childcomponents = assemblyComponent.ChildComponents;
                    for (int j = 0; j < childcomponents.Count; j++)
                    {
                        // Enumeration ends at the first null child, so later children are dropped;
                        // for example, [A, null, B] yields only A.
                        if (childcomponents[j] == null)
                            yield break;
                        yield return childcomponents[j];
                    }
                }
            











        }
        #endregion

        /// <summary>
        /// Returns true only for a component whose child list is non-null and non-empty. Any other
        /// parent, including null, returns false.
        /// </summary>
        public bool HasChildren(object parent)
        {
            AssemblyComponent component = parent as AssemblyComponent;
            if (component != null && component.ChildComponents!=null && component.ChildComponents.Count>0)
                    return true;
            else
                return false;
        }
    }

}
