/*
 * Adds a Refresh extension that forces pending layout and rendering by synchronously dispatching
 * an empty action at Render priority.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Data.SQLite;
using System.Windows.Threading;

namespace DFMMaterialProcessMapperGUI
{
    public static class ExtensionMethods
    {
        private static Action EmptyDelegate = delegate () { };

        public static void Refresh(this UIElement uiElement)
        {
            uiElement.Dispatcher.Invoke(DispatcherPriority.Render, EmptyDelegate);
        }
    }
}
