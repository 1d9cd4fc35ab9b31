// Files in GUI.* namespaces name the enums' namespace as "RefDefinitions.X".
global using RefDefinitions = GuiFramework.RefDefinitions;
