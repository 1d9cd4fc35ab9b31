/*
 * Defines integer codes for part types, part sub-types, estimate methods, the default rule and XML
 * import types, and maps a part type to the feature-type code used before processing, after
 * processing and when updating the part material factor. Each mapper returns 0 for any part type
 * it does not handle.
 */
using System;

namespace JalviNor
{
public static class MyFeatureConstant
{
    /// <summary>
    /// Only Mill, Turn and SheetMetal get a branch in the mappers below, so Assembly (4) and any
    /// other value map to 0.
    /// </summary>
    public const int PartType_Mill = 1;
    public const int PartType_Turn = 2;
    public const int PartType_SheetMetal = 3;
    public const int PartType_Assembly = 4;

    public const int PartTypeSub_Part = 0;
    public const int PartTypeSub_Casting = 1;
    public const int PartTypeSub_AssemblyComponent = 2;

    /// <summary>
    /// Equals the number of Method_ codes, which run from 1 to 2, so a loop from 1 to MethodCount
    /// inclusive covers both.
    /// </summary>
    public const int MethodCount = 2;
    public const int Method_PartCreate = 1;
    public const int Method_FeatureExtraction = 2;

    public const string MethodName_PartCreate = "Complete Estimate";
    public const string MethodName_FeatureExtraction = "Feature Extraction";

    public const int RuleDefault = 0;
    public const string RuleDefaultName = "<Default>";

    public const int XmlImportType_None = 0;
    public const int XmlImportType_CreatePart = 1;
    public const int XmlImportType_FeatureExtract = 2;
    public const int XmlImportType_CreateRouting = 3;

    public const int xmlPostProcess_GroupId = 32000;

    /// <summary>
    /// Get Feature Type code for pre process step
    /// </summary>
    /// <param name="setPartType"></param>
    /// <returns></returns>
    public static int GetFeatureType_PreProcess(int setPartType)
    {
        // Stays 0 when no branch matches; for example, Assembly (4) returns 0.
        int rtn = 0;

        if (setPartType == PartType_Mill)
        {
            rtn = (int)EQuickFeature.Prismatic;
        }
        else if (setPartType == PartType_Turn)
        {
            rtn = (int)EQuickFeature.Cylinder;
        }
        else if (setPartType == PartType_SheetMetal)
        {
            rtn = (int)EQuickFeature.SheetMetal;
        }
        return rtn;
    }

    /// <summary>
    /// Get Feature Type code for post process step
    /// </summary>
    /// <param name="setPartType"></param>
    /// <returns></returns>
    public static int GetFeatureType_PostProcess(int setPartType)
    {
        int rtn = 0;

        if (setPartType == PartType_Mill)
        {
            rtn = (int)EQuickFeature.Hole;
        }
        else if (setPartType == PartType_Turn)
        {
            rtn = (int)EQuickFeature.LatheOp;
        }
        else if (setPartType == PartType_SheetMetal)
        {
            rtn = (int)EQuickFeature.CSheetMetal;
        }
        return rtn;
    }

    /// <summary>
    /// Get Feature Type to update the Part Material factor
    /// </summary>
    /// <param name="setPartType"></param>
    /// <returns></returns>
    public static int GetFeatureType_PartMaterial(int setPartType)
    {
        int rtn = 0;

        // Only sheet metal has a material feature type; mill and turn parts get 0, the same as
        // unknown types.
        if (setPartType == PartType_SheetMetal)
        {
            rtn = (int)EQuickFeature.FMaterial;
        }
        return rtn;
    }
}
}
