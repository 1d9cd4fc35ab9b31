  /*
   * Shows a dialog for choosing parting-line entities and a pull direction for one CAD document.
   * The constructor binds the view model and can relabel the dialog for a secondary pull
   * direction. On load, the dialog picks its title and parting label from the process selected in
   * the data model and makes the CAD main window its owner. The selection handlers store the
   * chosen entities in the view model and report them to the widget manager as hints; under Creo
   * Elements each change also reruns SetPartingLineSelection and AddEntity. OK, Cancel and closing
   * reset the view model state and send reset hints, and a message hook serves the help topic that
   * fits the process.
   */
  using System;
  using System.Collections.Generic;
  using System.Windows;
  using System.Windows.Controls;
  using GUI.Interface;
  using GUI.ViewModels;
  using GuiFramework;
  using GuiFramework.RefDefinitions;
using System.ComponentModel;
using System.Windows.Interop;
using GUI.HelperClasses;
using GUI.Properties;

  namespace GUI.View
  {
      /// <summary>
      /// Interaction logic for PartingLine.xaml
      /// </summary>
      public partial class PartingLine : Window
      {
          /// <summary>
          /// isSecondaryPullDirection only swaps the pull-direction label text; the rest of the
          /// behaviour is the same either way.
          /// </summary>
          public PartingLine(UIntPtr docID,PartingLineVM viewmodel, bool isSecondaryPullDirection)
          {
              this.InitializeComponent();
              this.DocID = docID;
              if (null != viewmodel)
              {
                  viewmodel.DocID = docID;
                  this.DataContext = viewmodel;
              }

              if (isSecondaryPullDirection)
              {
                  lblPartPullDirection.Text = Properties.Resources.LabelSecondaryPullDirection;
              }

              // Title and parting label depend on the data model's selected process, which is read
              // only once the window has loaded.
              this.Loaded += new RoutedEventHandler(this.OnPartingLineLoaded);
          }

          /// <summary>
          /// DocID for a CAD document
          /// </summary>
          public UIntPtr DocID { get; private set; }

          void OnPartingLineLoaded(object sender, RoutedEventArgs e)
          {

              // The cast result is used without a null check, so a GuiDataModel must exist for
              // DocID when the window loads.
              var gdModel = GUIApp.GetGuiAppInstance().GetDataModel(this.DocID) as GuiDataModel;
              // Injection molding, casting and die casting get the parting-line wording; any other
              // process, including an unset one, gets the parting-plane wording.
              bool isPlatingApp = gdModel.SelectedProcess == GUI.Properties.Resources.InjectionMolding || gdModel.SelectedProcess == GUI.Properties.Resources.Casting || gdModel.SelectedProcess == GUI.Properties.Resources.DieCasting;
              if(isPlatingApp)
              {
                  this.Title = Properties.Resources.TitleIMPartingLine;                
                  this.lblPartingSelection.Text = Properties.Resources.LabelPartingLine;
              }
              else
              {
                  this.Title = Properties.Resources.TitlePartingLine;
                  this.lblPartingSelection.Text = Properties.Resources.LabelPartingPlane;
              }

              var widgetManager = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
              if (widgetManager != null)
                  ViewUtilities.SetCadAppAsOwner(this, widgetManager.AppMainWindow);
          }

          /// <summary>
          /// Removes this window and its HWND from the main window's child collections before base
          /// closing runs.
          /// </summary>
          protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
          {
              var widgetManager = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
              if (widgetManager != null && widgetManager.AppMainWindow != null)
              {
                  widgetManager.AppMainWindow.ChildWindowsCollection.Remove(this);
                  var windowHandle = new System.Windows.Interop.WindowInteropHelper(this);
                  widgetManager.AppMainWindow.ChildWindowHandles.Remove(windowHandle.Handle);
              }

              base.OnClosing(e);
          }

          public delegate void IgnoreInstanceDel();

          /// <summary>
          /// Creo Elements keeps SelectEntities after OK, while other CAD types clear it.
          /// Highlights and partingLineEntityAdding are reset in both cases before the
          /// ResetPartingLine hint is sent.
          /// </summary>
          void OnPLOKClick(object sender, RoutedEventArgs e)
          {
              var viewmodel = this.DataContext as PartingLineVM;
              if (null == viewmodel) return;

              this.Close();
              if (GUIApp.GetGuiAppInstance().CurrentCadType != CADTypes.CREOELEMENTS)
                  viewmodel.SelectEntities.Clear();

              viewmodel.ClearHighlightedData();
              viewmodel.partingLineEntityAdding = false;
              var widgetManager = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
              if (null != widgetManager)
              {
                  widgetManager.OnUpdate(new Hint(HintType.ResetPartingLine));
              }
          }

          /// <summary>
          /// Resets partingLineEntityAdding and sends the same ResetPartingLine hint as OK, but
          /// this handler itself leaves SelectEntities and the highlights untouched.
          /// </summary>
          void OnPLCancelClick(object sender, RoutedEventArgs e)
          {
              var viewmodel = this.DataContext as PartingLineVM;
              if (null == viewmodel) return;

              viewmodel.partingLineEntityAdding = false;
              this.Close();
              var widgetManager = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
              if (null != widgetManager)
              {
                  widgetManager.OnUpdate(new Hint(HintType.ResetPartingLine));
              }
          }

          /// <summary>
          /// Sets the selection source to PARTING_LINE before AddEntity runs; Creo Elements
          /// additionally calls SetPartingLineSelection in between.
          /// </summary>
          void OnPartingLinePointerClickEventHandler(object sender, RoutedEventArgs e)
          {
              var viewModel = this.DataContext as PartingLineVM;
              if (null == viewModel) return;

              viewModel.VarEntitySelectionFrom = EntitySelectionFrom.PARTING_LINE;
              if (GUIApp.GetGuiAppInstance().CurrentCadType == CADTypes.CREOELEMENTS)
                  viewModel.SetPartingLineSelection();
              viewModel.AddEntity();
          }
          

          void OnPLDeleteClick(object sender, RoutedEventArgs e)
          {
              var viewModel = this.DataContext as PartingLineVM;
              if (null == viewModel) return;
              // Removes the entry at PartingLineEntityIndex, which the pull-direction handler
              // resets to -1.
              viewModel.RemoveEntity(viewModel.PartingLineEntityIndex, EntitySelectionFrom.PARTING_LINE);
          }

          #region ListBox Item Selection Handler
          /// <summary>
          /// Rebuilds the selection from all of the ListBox's SelectedItems rather than from
          /// e.AddedItems, so the result reflects the whole multi-selection.
          /// </summary>
          void OnPLSelctionChangeEventHandler(object sender, SelectionChangedEventArgs e)
          {
              var objList = sender as ListBox;
              if (objList == null)
                  return;

              var viewModel = this.DataContext as PartingLineVM;
              if (null == viewModel) return;

              e.Handled = true;

              List<Entity> selectedEntityList = new List<Entity>();
              // SelectedPartingLines is emptied first and receives the filled list only after the
              // loop. Selectedentity ends up matching the last item: with items A and B it is B;
              // if the last item is not an Entity it is null; with no items it keeps its old
              // value.
              viewModel.SelectedPartingLines = new List<Entity>();
              for (int index = 0; index < objList.SelectedItems.Count; index++)
              {
                  if (objList.SelectedItems[index] is Entity)
                  {
                      viewModel.Selectedentity = objList.SelectedItems[index] as Entity;
                      if (null == viewModel.Selectedentity)
                      {
                          continue;
                      }

                      // This handler only ever enables delete; an empty selection leaves
                      // IsPLDeleteEnabled as it was.
                      viewModel.IsPLDeleteEnabled = true;

                      // Update the selected entity(s) in ViewModel
                      selectedEntityList.Add(viewModel.Selectedentity);
                  }
                  else
                      viewModel.Selectedentity = null;
              }

             
              viewModel.SelectedPartingLines = selectedEntityList;
              var widgetManager = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
              if (null != widgetManager)
              {
                  // The hint is sent even when the list is empty, tagged with the PARTING_LINE
                  // string.
                  widgetManager.OnUpdate(new Hint(HintType.EntitySelectionChanged), selectedEntityList, "PARTING_LINE");
              }
              // Under Creo Elements, every selection change also reruns SetPartingLineSelection
              // and AddEntity.
              if(GUIApp.GetGuiAppInstance().CurrentCadType == CADTypes.CREOELEMENTS)
             {
                 viewModel.SetPartingLineSelection();
                 viewModel.AddEntity();
             }  
          }

          /// <summary>
          /// Only the first added item is used; a change that adds nothing clears Selectedentity.
          /// </summary>
          void OnPullingDirectionSelctionChange(object sender, SelectionChangedEventArgs e)
          {
              var viewModel = this.DataContext as PartingLineVM;
              if (null == viewModel) return;

              e.Handled = true;

              if (e.AddedItems.Count == 0)
              {
                  viewModel.Selectedentity = null;
              }
              else
              {
                  if (e.AddedItems[0] is Entity)
                  {
                      viewModel.Selectedentity = e.AddedItems[0] as Entity;
                      if (null == viewModel.Selectedentity)
                      {
                          return;
                      }

                      var entityList = new List<Entity>();

                      // ReferenceEntity is replaced by a new list that holds just the newly chosen
                      // entity.
                      viewModel.ReferenceEntity = new List<Entity>();
                      viewModel.ReferenceEntity.Add(viewModel.Selectedentity);
                      entityList.Add(viewModel.Selectedentity);
                      var widgetManager = GUIApp.GetGuiAppInstance().GetWidgetManager(this.DocID);
                      // Hints go out only once the window has loaded; earlier selection changes
                      // still update the view model but notify nothing.
                      if (null != widgetManager && this.IsLoaded)
                      {
                            widgetManager.OnUpdate(new Hint(HintType.PullDirectionChanged), viewModel.Selectedentity);

                          // ProE tags the selection hint with SECONDARY_PULL_DIRECTION; other CAD
                          // types send it untagged.
                          if (GUIApp.GetGuiAppInstance().CurrentCadType == CADTypes.ProE)
                              widgetManager.OnUpdate(new Hint(HintType.EntitySelectionChanged), entityList, "SECONDARY_PULL_DIRECTION");
                          else
                              widgetManager.OnUpdate(new Hint(HintType.EntitySelectionChanged), entityList);
                      }
                      // PartingLineEntityIndex is reset to -1, and a SelectEntities change is
                      // raised so that bindings on that list read it again.
                      viewModel.PartingLineEntityIndex = -1;
                      viewModel.OnPropertyChanged("SelectEntities");
                      if (GUIApp.GetGuiAppInstance().CurrentCadType == CADTypes.CREOELEMENTS)
                      {
                          viewModel.VarEntitySelectionFrom = EntitySelectionFrom.PARTING_LINE;
                          viewModel.SetPartingLineSelection();
                          viewModel.AddEntity();
                      }
                  }
                  else
                      viewModel.Selectedentity = null;
              }
          }
          #endregion

          /// <summary>
          /// Only when a widget manager exists, this sends UncheckListView and then asks the first
          /// top-level window titled exactly Select to close through SC_CLOSE.
          /// </summary>
          void OnWindowClosing(object sender, CancelEventArgs e)
          {                                       
              WidgetManager widgetManager = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
              if (null != widgetManager)
              {
                  widgetManager.OnUpdate(new Hint(HintType.UncheckListView));
                  // close the Query dialog if it is open
                  IntPtr intPtrEditionWnd = Win32Utils.FindWindow(null, "Select");
                  if (intPtrEditionWnd != IntPtr.Zero)
                      Win32Utils.SendMessage(intPtrEditionWnd, Win32Utils.WM_SYSCOMMAND,
                          new IntPtr(Win32Utils.SC_CLOSE), IntPtr.Zero);
              }

              // Creo Elements keeps SelectEntities on close, as it does on OK; highlights are
              // cleared for every CAD type.
              var viewModel = this.DataContext as PartingLineVM;
              if (null == viewModel) return;

              if (GUIApp.GetGuiAppInstance().CurrentCadType != CADTypes.CREOELEMENTS)
                  viewModel.SelectEntities.Clear();

              viewModel.ClearHighlightedData();
          }

          /// <summary>
          /// Applies the same changes as the AutoImport dialog: minimize and maximize boxes
          /// removed, context-help button added, styles committed by SetWindowPos, help hook
          /// installed.
          /// </summary>
          void Window_SourceInitialized(object sender, EventArgs e)
          {
              var helper = new WindowInteropHelper(this);
              IntPtr hWnd = helper.Handle;
              uint style = Win32Utils.GetWindowLong(hWnd, Win32Utils.GWL_STYLE);
              style &= ~(Win32Utils.WS_MINIMIZEBOX | Win32Utils.WS_MAXIMIZEBOX);
              Win32Utils.SetWindowLong(hWnd, Win32Utils.GWL_STYLE, style);

              uint exStyle = Win32Utils.GetWindowLong(hWnd, Win32Utils.GWL_EXSTYLE);
              exStyle |= Win32Utils.WS_EX_CONTEXTHELP;
              Win32Utils.SetWindowLong(hWnd, Win32Utils.GWL_EXSTYLE, exStyle);
              Win32Utils.SetWindowPos(hWnd, IntPtr.Zero, 0, 0, 0, 0, 39);

              var source = PresentationSource.FromVisual(this) as HwndSource;
              source.AddHook(HelpHook);
          }

          /// <summary>
          /// The topic depends on the selected process: the three molding and casting processes get
          /// 1071, and everything else gets 1070, including a missing data model. Inventor uses
          /// OpenChmWithTopic and other CAD types use ShowHelp.
          /// </summary>
          IntPtr HelpHook(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
          {
              const int chelp = unchecked((int)0xF180);
              // The low four bits of wParam are masked off before the comparison with chelp, as
              // Windows reserves them in WM_SYSCOMMAND.
              if (msg == Win32Utils.WM_SYSCOMMAND && ((int)wParam & 0xFFF0) == chelp)
              {
                  var viewModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
                  if (null != viewModel && (viewModel.SelectedProcess == GUI.Properties.Resources.InjectionMolding || viewModel.SelectedProcess == GUI.Properties.Resources.Casting || viewModel.SelectedProcess == GUI.Properties.Resources.DieCasting))
                  {
                      if (CADTypes.INVENTOR == GUIApp.GetGuiAppInstance().CurrentCadType)
                          ViewUtilities.OpenChmWithTopic("1071");
                      else
                          ViewUtilities.ShowHelp("1071");
                  }
                  else
                  {
                      if (CADTypes.INVENTOR == GUIApp.GetGuiAppInstance().CurrentCadType)
                          ViewUtilities.OpenChmWithTopic("1070");
                      else
                          ViewUtilities.ShowHelp("1070");
                  }

                  // Marking the message handled stops further processing of the help command.
                  handled = true;
              }
              return IntPtr.Zero;
          }      
      }
  }
