// Native types and functions of the CAD host's analysis engine and of the C++ runtime that the
// GUI bridge (GuiConnector, Module1.3.cs) passes around. They belong to the host and are not
// rebuilt: types are opaque shells used only through pointers, enums carry the names the bridge
// uses, and the functions that read native containers are declared as the host library's
// (extern): they exist only inside the CAD host process.
using System;
using System.Runtime.InteropServices;
using GuiBridge;

public struct HWND__ { }
public struct HINSTANCE__ { }
public struct IDFXManager { }
public struct IDFXAddin { }
public struct CDFMResultInfo { }
public struct DFXEntity { }
/// <summary>std::vector&lt;double&gt;</summary>
public struct Block24Item29 { }
/// <summary>std::vector&lt;EntityInfo&gt;</summary>
public struct Block24Item46 { }

public struct EntityInfo
{
    public int unique_id;
}

namespace std
{
    /// <summary>std::wstring</summary>
    public struct bk { }
    /// <summary>std::vector&lt;std::wstring&gt;</summary>
    public struct bu { }
}

public enum GeoCompletionStatus_e { GEO_NOT_STARTED, GEO_IN_PROGRESS, GEO_COMPLETED }
public enum GeoProcessType_e { GEO_PROCESS_NONE }
public enum GeoEntityType_e
{
    GEO_ET_NONE, GEO_ET_GATELOC_FACE, GEO_ET_GATELOC_EDGE, GEO_ET_IM_CAVITY_EDGE, GEO_ET_IM_CAVITY_FACE, GEO_ET_IM_CORE_EDGE,
    GEO_ET_IM_CORE_FACE, GEO_ET_SHUTOFF_FACE, GEO_ET_CARTIFICAL_PARTING_LINE, GEO_ET_FEATURE
}
public enum DfmCadType_e { CADTYPE_FEATURE_PART, CADTYPE_PART_DRAWING, CADTYPE_ASSEMBLY_DRAWING, CADTYPE_CATIA_PART, CADTYPE_CATIA_PRODUCT }
public enum DFXError_e
{
    DFX_NO_ERROR, DFX_ERROR_ANALYSIS_NOT_RUNNING, DFX_ERROR_COSTING_NOT_DONE, DFX_ERROR_INJ_MLD_COOLING_NOT_DONE,
    DFX_ERROR_ELECTRODE_EXPORT_NOT_DONE, DFX_ERROR_EDRAWING_REPORT_NOT_DONE
}
public enum DFXAddinErrorCode_e
{
    DFM_ERR_WRON_IM_FACE_SELECTION, DFM_ERR_WRONG_IM_EDGE_SELECTION, DFM_ERR_WRONG_SHUTOFF_FACE_SELECTION, DFM_ERR_WRONG_PATING_EDGE_SELECTION,
    DFM_ERR_WRONG_FEATURE_SELECTION, DFM_ERR_PLM_BAD_INPUT, DFM_ERR_PLM_CONFIG_NOT_FOUND, DFM_ERR_PLM_BAD_CONFIG, DFM_ERR_PLM_CANT_ACCESS,
    DFM_ERR_PLM_OBJECT_NOT_FOUND, DFM_ERR_PLM_BAD_CONTEXT, DFM_ERR_PLM_CANT_WRITE, DFM_ERR_PLM_COMMUNICATION, DFM_ERR_PLM_PART_NOT_CHECKOUT,
    DFM_ERR_PLM_UPLOAD_NOT_SUCCESSFUL
}
public enum DFXEntityType
{
    DFX_ENTITY_TYPE_NONE, DFX_ENTITY_TYPE_GATEWAY_FACE, DFX_ENTITY_TYPE_GATEWAY_EDGE, DFX_ENTITY_TYPE_IM_CAVITY_EDGE, DFX_ENTITY_TYPE_IM_CAVITY_FACE,
    DFX_ENTITY_TYPE_IM_CORE_EDGE, DFX_ENTITY_TYPE_IM_CORE_FACE, DFX_ENTITY_TYPE_SHUTOFF_FACE, DFX_ENTITY_TYPE_CARTIFICAL_PARTING_LINE, DFX_ENTITY_TYPE_FEATURE
}
public enum DFXGraphicRuleOption_e { DFX_PERSISTENT_GRAPHIC_RULE_ON_HOVER, DFX_PERSISTENT_GRAPHIC_RULE_ON_ROW_SELECT }
public enum DFXGraphicRuleOptions { DFX_PERSISTENT_GRAPHIC_RULE_ON_HOVER, DFX_PERSISTENT_GRAPHIC_RULE_ON_ROW_SELECT }
public enum DFXColor_e
{
    DFX_COLOR_WHITE, DFX_COLOR_RED, DFX_COLOR_MAGENTA, DFX_COLOR_BLUE, DFX_COLOR_DARK_GREEN, DFX_COLOR_YELLOW, DFX_COLOR_CYAN, DFX_COLOR_BLACK
}
public enum DFXExecutionLevel_e { DFX_EXECUTION_LEVEL_NONE, DFX_EXECUTION_LEVEL_QUALITATIVE }
public enum GRAPHICS_CONTROL
{
    GRAPHICS_NORMAL, GRAPHICS_HIGHLIGHT, GRAPHICS_NORMAL_COLOR, GRAPHICS_NORMAL_TOPO_COLORED_POINT, GRAPHICS_NORMAL_TOPO_PSEUDOCOLORED_POINT
}
public enum GraphicsForFeature
{
    OCCURRENCE_GRAPHICS_ON_HOVER, OCCURRENCE_GRAPHICS_ON_SELECTED_ROW, FEATURE_INFO_GRAPHICS_ON_SELECTED_ROW, FEATURE_INFO_GRAPHICS_ON_HOVER,
    INJECTION_FEATURE_INFO_FEATURE_SELECTED, INJECTION_FEATURE_INFO_HYPERLINK_CLICKED
}
public enum MarkupColours { RED, MAGENTA, BLUE, DARK_GREEN, YELLOW, CYAN, BLACK }
public enum DFMEntitySelectionSource { }

internal partial class Module1
{
    /// <summary>The one connector of this process, created on first use.</summary>
    internal static GuiConnector GetConnectorInstance_CLR()
    {
        return GuiConnector.GetConnectorInstance();
    }

    internal static void Sleep(int milliseconds)
    {
        System.Threading.Thread.Sleep(milliseconds);
    }

    internal static string IntToString(int value)
    {
        return value.ToString(System.Globalization.CultureInfo.InvariantCulture);
    }

    [DllImport("kernel32.dll", SetLastError = true)]
    internal static extern unsafe int FreeLibrary(HINSTANCE__* hLibModule);

    [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
    internal static extern unsafe HINSTANCE__* LoadLibrary(string lpLibFileName);

    // Accessors of native containers and engine results (host library).
    internal static extern unsafe void AssignString(std.bk* target, char* source);
    internal static extern unsafe char* GetStringData(std.bk* str);
    internal static extern unsafe ulong GetStringVectorSize(std.bu* vec);
    internal static extern unsafe std.bk* GetStringVectorItem(std.bu* vec, ulong index);
    internal static extern unsafe ulong GetDoubleVectorSize(Block24Item29* vec);
    internal static extern unsafe bool IsDoubleVectorEmpty(Block24Item29* vec);
    internal static extern unsafe ulong GetEntityVectorSize(Block24Item46* vec);
    internal static extern unsafe EntityInfo* GetEntityVectorItem(Block24Item46* vec, ulong index);
    internal static extern unsafe int GetResultGraphicsOption(CDFMResultInfo* resultInfo);
    internal static extern unsafe int GetDFXEntityID(DFXEntity* entity);
    internal static extern unsafe GeoEntityType_e GetDFXEntityType(DFXEntity* entity);
}
