/*
 * View model for a tooltip viewer widget. OnUpdate takes DISPLAY_ZONE_TOOLTIP hints and copies the
 * text and title from the hint data into ToolTipToShow and Title. ShowHelp opens a help topic
 * chosen from the current CAD type.
 */
using System;
using System.Windows;
using ManagedHelper;
using GuiFramework;
using GuiFramework.RefDefinitions;

using GUI.Interface;
using GUI.Properties;
using System.Windows.Controls.Primitives;
using System.Windows.Controls;
using GUI.HelperClasses;
using GUI.View;

namespace GUI.ViewModels
{
    /// <summary>
    /// Shows the text and title for a zone tooltip, which arrive with DISPLAY_ZONE_TOOLTIP.
    /// </summary>
    class ToolTipViewerVM : BaseWidgetControlVM
    {
        private string toolTip;
        /// <summary>
        /// The setter raises a change notification on every assignment, even when the value is
        /// unchanged. The name passed must stay "ToolTipToShow" for bindings to match it.
        /// </summary>
        public string ToolTipToShow
        {
            get
            {
                return toolTip;
            }
            set
            {
                toolTip = value;
                NotifyPropertyChanged("ToolTipToShow");
            }
        }
        /// <summary>
        /// PROE uses help topic "2070", and every other CAD type uses "2000".
        /// </summary>
        public override void ShowHelp()
        {
            // The topic number depends on whether the CAD type is PROE. For CATIAASSEMBLY the
            // topic is opened through OpenChmWithTopic instead of ViewUtilities.ShowHelp.
            if(GUIApp.GetGuiAppInstance().CurrentCadType == CADTypes.PROE)
            {
                if (CADTypes.CATIAASSEMBLY == GUIApp.GetGuiAppInstance().CurrentCadType)
                {
                    ViewUtilities.OpenChmWithTopic("2070");
                }
                else
                {
                    ViewUtilities.ShowHelp("2070");
                }
            }
            else
            {
                if (CADTypes.CATIAASSEMBLY == GUIApp.GetGuiAppInstance().CurrentCadType)
                {
                    ViewUtilities.OpenChmWithTopic("2000");
                }
                else
                {
                    ViewUtilities.ShowHelp("2000");
                }
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public ToolTipViewerVM()
            : base()
        {
            // Starts as an empty string, so the tooltip is not null before the first hint arrives.
            toolTip = "";
        }
        public override void Cleanup()
        {
        }

        /// <summary>
        /// Overridden to handle all notifications.
        /// </summary>
        public override void OnUpdate(IHint hint, params Object[] hintData)
        {
            // A null hint is ignored, as are other hint types and hint data with fewer than two
            // items.
            if (hint == null)
                return;

            // hintData[1] is read as object[]: [0] tooltip text, [1] title. A null hintData[1]
            // clears the tooltip.
            if (HintType.DISPLAY_ZONE_TOOLTIP == hint.GetHint() && hintData.GetLength(0) >= 2)
            {
                if (hintData[1] == null)
                {
                    ToolTipToShow = null;
                }
                else
                {
                    object[] displayVal = null;
                        displayVal = hintData[1] as object[];

                    // If hintData[1] is not an object[], the current text and title are left
                    // unchanged.
                    if (displayVal == null)
                        return;

                    Title = displayVal[1] as string;
                    string strToolTipToShow = displayVal[0] as string;
                    if (!String.IsNullOrEmpty(strToolTipToShow))
                        ToolTipToShow = strToolTipToShow.Replace("\u0001n\u0002", "⌀");
                    else
                        ToolTipToShow = string.Empty;
                }
            }

        }

    }
}
