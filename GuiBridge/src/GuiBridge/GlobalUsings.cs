// Module1.GuiCalls.cs passes the GUI's module status values and the engine's execution status on as they are.
global using CostModuleInitialiseStatus = GUI.HelperClasses.CostModuleInitialiseStatus;
global using DFMModuleInitialiseStatus = GUI.HelperClasses.DFMModuleInitialiseStatus;
global using DFXExecutionStatus_e = GUI.HelperClasses.DFXExecutionStatus_e;
