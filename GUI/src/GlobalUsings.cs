global using RefDefinitions = GuiFramework.RefDefinitions;
global using GWL = GUI.WindowLongFlags;
global using GWL_STYLE = GUI.WindowStyles;
global using GWL_EXSTYLE = GUI.WindowStyles;
global using SWP = GUI.WindowPos;
