using System.Collections.Generic;
using GUI.Interface;

namespace GuiFramework.RefDefinitions
{
    /// <summary>
    /// The CAD system hosting the add-in; the host passes it as an int
    /// (GUIApp.Initialize, ShowInputWindow). The spellings of one CAD are synonyms.
    /// </summary>
    public enum CADTypes
    {
        ADVANCE,
        ANSA,
        ANSA_CAD,
        Assembly,
        AutodeskCreoPlatformID,
        AutodeskInventorPlatformID,
        AutodeskNinjaPlatformID,
        BDF_CAD,
        CADTYPES_AUTOCAD,
        CADTYPES_CREO,
        CADTYPES_INDESIGN,
        CADTYPE_ACAD,
        CADTYPE_CATIAV5,
        CADTYPE_CNET,
        CADTYPE_CREO,
        CADType_AutoCAD,
        CADType_CATIAV5,
        CADType_CATIAV6,
        CADType_Creo,
        CADType_ProEngineer,
        CAD_CatiaV5,
        CAD_SW11,
        CAD_SW2014,
        CATIA,
        CATIAASSEMBLY,
        CATIAPART,
        CATIAV5,
        CATIA_V5,
        CATIA_V5_DMU,
        CATIAv6,
        CREO,
        CREOELEMENTS,
        CREO_PARAMETRIC,
        CV,
        Catia,
        Creo,
        CreoSldWrks,
        CreoUnite,
        DASSAULTSYSTEMES_CATIA_V5,
        DESIGNMODELER,
        DFM_CADTYPE_A360,
        DFM_CADTYPE_DESIGNFEATURE,
        FBS_CAD,
        IGES,
        INVENTOR,
        Inventor,
        MDX_CAD,
        MSTNCONNECT,
        MSTNPE,
        NOCAD,
        NONAPI,
        NX,
        NX_NATIVE,
        NxPlugin,
        PROE,
        PROE_CAD,
        PTC,
        ProE,
        QDMv2,
        SOLIDWORKS,
        STDALONE,
        SolidWorks3DExperience,
        SolidWorksHSF,
        SolidWorksPlatformID,
        TCPRO,
        TCUG,
        UGSPLMNXPlatformID,
        VectorMill,
        Wiring,
        eInventor,

        // Spellings under which the GUI tests the same CAD.
        CADTYPES_NX = NX,
        CADTYPES_SOLIDWORKS = SOLIDWORKS,
        CADTYPE_NX = NX,
        CAD_SW = SOLIDWORKS,
        DFM_CADTYPE_NX = NX,
        NX_CAD = NX,
        SW = SOLIDWORKS,
        SolidWorks = SOLIDWORKS,
        UG = NX,
        UNIGRAPHICS = NX,
    }

    /// <summary>
    /// Type of the CAD document, cast from the host's int in BaseGuiApp.SetDocument. The names of
    /// one kind are synonyms with one value: part 0, assembly 1, drawing 2.
    /// </summary>
    public enum DfmDocType_e
    {
        DFMDOC_INVALID = -1,
        DFMDOC_PART = 0,
        PRT = DFMDOC_PART,
        Prt = DFMDOC_PART,
        Part = DFMDOC_PART,
        ePART = DFMDOC_PART,
        DFM_PART = DFMDOC_PART,
        DFM_PART_DOCUMENT_TYPE = DFMDOC_PART,
        DFM_DOC_TYPE_PRT = DFMDOC_PART,
        DFMDOC_ASSEMBLY = 1,
        ASSEMBLY = DFMDOC_ASSEMBLY,
        ASY = DFMDOC_ASSEMBLY,
        Asm = DFMDOC_ASSEMBLY,
        Assembly = DFMDOC_ASSEMBLY,
        eASSEMBLY = DFMDOC_ASSEMBLY,
        DFM_ASM_DOCUMENT = DFMDOC_ASSEMBLY,
        DFM_ASSEMBLY_DOCUMENT_TYPE = DFMDOC_ASSEMBLY,
        DFM_DOC_TYPE_ASM = DFMDOC_ASSEMBLY,
        DOC_TYPE_ASMBLY = DFMDOC_ASSEMBLY,
        dfmDocTypeDesignAssembly = DFMDOC_ASSEMBLY,
        DRW = 2,
        DFM_DOC_TYPE_DWG = DRW
    }

    /// <summary>
    /// State of an analysis step. Synonyms: NotStarted = NONE, Running = IN_PROGRESS.
    /// </summary>
    public enum GeoCompletionStatus_e
    {
        NotStarted = 0,
        NONE = NotStarted,
        Running = 1,
        IN_PROGRESS = Running,
        COMPLETED = 2,
        Used = 3
    }

    /// <summary>
    /// Geometric entity type, cast from the host's int.
    /// </summary>
    public enum GeoEntityType_e
    {
        ASSEMBLY_COMPONENT_INSTANCE,
        EntityType_Axis,
        EntityType_Face,
        GEOE_CIRCLE,
        GEOE_GRBA,
        GEOE_LINE,
        GEOMETRY_TYPE_2D,
        LayingDirection,
        PullDirection,
    }

    public enum ComponentState_e
    {
        Include = 0,
        COMP_DISABLED
    }

    public enum ComponentCategory_e
    {
        Make = 0,
        BOUGHTOUT,
        ADDED
    }

    /// <summary>
    /// Estimated cost against target, cast from the host's status 0 to 3.
    /// </summary>
    public enum CostComparison_e
    {
        Zero = 0,
        Plus = 1,
        Minus = 2
    }

    public enum StatusMsgType
    {
        Error = 0
    }

    /// <summary>
    /// Sizes and limits shared by the views, in device-independent units.
    /// </summary>
    public static class Constants
    {
        public const int ZeroIndex = 0;
        public const double SmallWidgetHeight = 100;
        public const double MediumWidgetHeight = 200;
        public const double LargeWidgetHeight = 350;
        public const double ExpanderHeaderHeight = 30;
        public const double ExpanderControlHeight = 40;
        public const double StatusBarHeight = 30;
        public const double WidgetSideMargin = 20;
        public const double OptionWindowWidth = 400;
        public const double HorizontalOffset = 5;
        public const double ListCtrlMinColumnWidth = 50;
        public const double ListCtrlColCalculationOffset = 10;
        public const double FloatValCompareTolerance = 0.0001;
        /// <summary>The docked window takes this fraction's inverse of the screen width.</summary>
        public const double CatiaWindowMinFraction = 4;

        public enum StatusMsgType
        {
            STATUS_MSG_NORMAL = 0,
            STATUS_MSG_WARNING
        }
    }

    /// <summary>
    /// The visible docked widgets of a workflow after a widget was replaced by its previous or
    /// next one.
    /// </summary>
    public class WidgetCollectionModifiedEventArgs : System.EventArgs
    {
        public WidgetCollectionModifiedEventArgs(WidgetWorkflow modifiedWorkflow, IEnumerable<IWidget> modifiedWidgets)
        {
            ModifiedWidgetsWorkflow = modifiedWorkflow;
            ModifiedWidgetsCollection = modifiedWidgets;
        }

        public WidgetWorkflow ModifiedWidgetsWorkflow { get; private set; }
        public IEnumerable<IWidget> ModifiedWidgetsCollection { get; private set; }
    }
}
