/*
 * Declares the callback signatures and shared enumerations for working with rules and their
 * parameters, with no logic of its own. Every delegate returns bool, and most hand their results
 * back through ref parameters: the caller passes in a string, list, dictionary or
 * DFXParameterConstraint, and the callee fills or replaces it. The enums give fixed integer codes
 * for operators, parameter kinds, value kinds, validation errors and rule stages. Any code that
 * stores, casts or switches on these numbers depends on each member keeping its current position.
 */
using System;
using System.Collections.Generic;

namespace ElteNex
{
    /// <summary>
    /// Has no access modifier, so it is internal to the assembly. The members count from 0,
    /// DFX_PARAM_OK, to 4, DFX_PARAM_FAILED.
    /// </summary>
    enum DFXParamStatus
    {
        DFX_PARAM_OK,
        DFX_PARAM_NOT_SUPPORTED,
        DFX_PARAM_NOT_FOUND_IN_DB,
        DFM_PARAM_EXTRACTION_FAILED,
        DFX_PARAM_FAILED
    }
    /// <summary>
    /// Because the list is passed by ref, the callee may assign a new list rather than fill the one
    /// passed in, so the caller should read the variable again after the call.
    /// </summary>
    public delegate bool GetCriticalityListDelegate(ref List<string> criticalityList);
    public delegate bool GetDefaultCriticalityDelegate(ref string defaultCriticality);
    public delegate bool GetDefaultFeatureDelegate(string selectedModule, string selectedCategory, ref string defaultFeature);
    public delegate bool GetDefaultModuleCategoryDelegate(string selectedModule, ref string defaultCategory);
    public delegate bool GetDefaultModuleDelegate(ref string defaultModule);
    public delegate bool GetDefaultRuleTypeDelegate(ref string defaultRuleType);
    public delegate bool GetDefaultSourceObjectDelegate(string selectedFeature, ref string defaultObject);
    public delegate bool GetDefaultTargetObjectDelegate(string selectedFeature, ref string defaultObject);
    public delegate bool GetDefaultValidationsTypeDelegate(ref string defaultValidationType);
    /// <summary>
    /// The value type and parameter type come back as long rather than as the ValueType and
    /// ParamType enums below, so a caller needs an explicit cast to compare them with enum members.
    /// </summary>
    public delegate bool GetExpressionValueAndParamTypeDelegate(string expression, ref long ValueType, ref long ParamType, ref bool isSingleParamExp);
    public delegate bool GetFeatureParamDetailsDelegate(string selectedModule, string selectedCategory, string selectedFeature, string param, ref DFXParameterConstraint paramDetails);
    public delegate bool GetModuleParamDetailsDelegate(string selectedModule, string selectedCategory, string param, ref DFXParameterConstraint paramDetails);
    public delegate bool GetParameterMethodsDelegate(string selectedModule, string selectedFeature, string parameter, ref List<string> supportedMethods);
    public delegate bool GetPartParamDetailsDelegate(string param, ref DFXParameterConstraint paramDetails);
    public delegate bool GetRuleDirDelegate(ref string RuleDir);
    /// <summary>
    /// All six image collections are ref outputs that map an int key to an IntPtr. The last one
    /// holds one such dictionary for each string key.
    /// </summary>
    public delegate bool GetRuleImagePathsDelegate(string selectedModule, string selectedCategory, string selectedFeature, string selectedObject1, string selectedObject2, ref Dictionary<int, IntPtr> oFeatureImageList, ref Dictionary<int, IntPtr> oModuleImageList, ref Dictionary<int, IntPtr> oParamImageList, ref Dictionary<int, IntPtr> oObj1ImageList, ref Dictionary<int, IntPtr> oObj2ImageList, ref Dictionary<string, Dictionary<int, IntPtr>> iModuleLevelFeatImageList);
    public delegate bool GetSourceSupportedObjectsDelegate(string selectedModule, string selectedCategory, string selectedFeature, ref List<string> supportedObjects);
    public delegate bool GetSupportedCategoriesDelegate(string selectedModule, ref List<string> supportedCategories);
    public delegate bool GetSupportedFeatureParametersDelegate(string selectedModule, string selectedCategory, string selectedFeature, string selectedObject1, string selectedObject2, ref List<DFXDisplayParam> supportedFeatureParameters);
    public delegate bool GetSupportedFeaturesDelegate(string selectedModule, string selectedCategory, ref List<string> supportedFeatures);
    public delegate bool GetSupportedModuleLevelFeatureParametersDelegate(string selectedFeature, string moduleLevelFeature, ref List<DFXDisplayParam> supportedFeatureParameters);
    public delegate bool GetSupportedModuleLevelFeaturesDelegate(string selectedModule, string selectedCategory, string selectedFeature, ref List<string> supportedFeatures);
    public delegate bool GetSupportedModuleParametersDelegate(string selectedModule, ref List<DFXDisplayParam> supportedModuleParameters);
    public delegate bool GetSupportedObjectParametersDelegate(string selectedObject, ref List<DFXDisplayParam> supportedObjectParameters);
    public delegate bool GetSupportedOperatorsDelegate(ref List<string> supportedOperators);
    public delegate bool GetSupportedPartEntitiesDelegate(string selectedModule, string selectedCategory, string selectedFeature, ref List<string> supportedPartParameters);
    public delegate bool GetSupportedPartParametersDelegate(string selectedModule, string selectedCategory, string selectedFeature, string supportedEntity, ref List<DFXDisplayParam> supportedPartParameters);
    public delegate bool GetSupportedRuleTypesDelegate(ref List<string> ruleTypes);
    public delegate bool GetTargetSupportedObjectsDelegate(string selectedModule, string selectedCategory, string selectedFeature, ref List<string> supportedObjects);
    public delegate bool GetUnitStringDelegate(ref string linUnit, ref string angUnit);
    public delegate bool GetValidationsTypesDelegate(ref List<string> validationTypes);
    /// <summary>
    /// Returns two outputs at once: the list of instances and, separately, the default instance.
    /// </summary>
    public delegate bool GroupInstancesDelegate(ref List<string> groupInstances, ref string defaultGrpInst);
    public delegate bool IsExpressionNumericTypeDelegate(string expression);
    public delegate bool IsProductRuleDelegate();
    public delegate bool IsRuleExistDelegate(string ruleName);
    /// <summary>
    /// Any message for the caller comes back through oErrMsg, next to the bool result.
    /// </summary>
    public delegate bool IsValidParametersUsedDelegate(RuleData ruleData, ref string oErrMsg);
    /// <summary>
    /// Takes only input strings, so the bool result is the whole answer.
    /// </summary>
    public delegate bool IsZeroValueAllowedDelegate(string iModNameStr, string iCateNameStr, string iFeatNameStr, string iParamNameStr);
    public delegate bool OnOKDelegate(RuleData ruleData);
    public delegate bool OnShowRuleHelpClickDelegate(string ruleName);
    /// <summary>
    /// Values run from DFM_OPERATOR_NOCOMPARE = 0 up to DFM_OPERATOR_FAILURE = 13.
    /// </summary>
    public enum OperatorType
    {
        DFM_OPERATOR_NOCOMPARE = 0,
        DFM_OPERATOR_RANGE,
        DFM_OPERATOR_IN,
        DFM_OPERATOR_EQUAL,
        DFM_OPERATOR_NOTIN,
        DFM_OPERATOR_LT,
        DFM_OPERATOR_GT,
        DFM_OPERATOR_GE,
        DFM_OPERATOR_LE,
        DFM_OPERATOR_LIKE,
        DFM_OPERATOR_STARTINGWITH,
        DFM_OPERATOR_ENDINGWITH,
        DFM_OPERATOR_SUCCESS,
        DFM_OPERATOR_FAILURE,
        /// <summary>
        /// These two names are aliases, not new values: DFX_CHECK_RANGE equals 1 and DFX_IN equals
        /// 2. A switch cannot list both a name and its alias as case labels, and ToString on those
        /// values may return either name.
        /// </summary>
        DFX_CHECK_RANGE = DFM_OPERATOR_RANGE,
        DFX_IN = DFM_OPERATOR_IN,
    };
    /// <summary>
    /// Has 34 members, numbered from DFM_PARAM_NONE = 0 to DFM_PARAM_SURFACE_FINISH = 33. These
    /// numbers are what GetExpressionValueAndParamTypeDelegate returns as a long.
    /// </summary>
    public enum ParamType
    {
        DFM_PARAM_NONE,
        DFM_PARAM_LINEARUNIT,
        DFM_PARAM_ANGULAR,
        DFM_PARAM_ARROWSTYLE ,
        DFM_PARAM_STANDARD ,
        DFM_PARAM_COLOR ,
        DFM_PARAM_UNITSYSTEM ,
        DFM_PARAM_LENGTHUNIT ,
        DFM_PARAM_ANGULARUNIT ,
        DFM_PARAM_UNITSMASSPROPMASS ,
        DFM_PARAM_UNITSMASSPROPVOLUME ,
        DFM_PARAM_UNITFORCE ,
        DFM_PARAM_FONTNAME ,
        DFM_PARAM_FONTSTYLE ,
        DFM_PARAM_EXTERNALREFERENCE ,
        DFM_PARAM_MATERIAL ,
        DFM_PARAM_COUSTUMINFO ,
        DFM_PARAM_FRACTIONDISPLAY ,
        DFM_PARAM_SHEETSIZE ,
        DFM_PARAM_LAYERTHICKNESS ,
        DFM_PARAM_LAYERSTYLE ,
        DFM_PARAM_ARROWPOS ,
        DFM_PARAM_BOOL ,
        DFM_PARAM_SKTECHSTATUS ,
        DFM_PARAM_CUSTOM ,
        DFM_PARAM_CSV ,
        DFM_PARAM_IS_MINIMUM_AREA,
        DFM_PARAM_MINIMUM_AREA,
        DFM_LOCATION_TOLERENCE_NEED_DETUM,
        DFM_NO_LOCATION_TOLERENCE_FOR_SURFACE,
        DFM_MMC_LMC_CONDITION_CRITERIA,
        DFM_PARAM_MASS_UNIT,
        DFM_PARAM_PERCENTAGE,
        DFM_PARAM_SURFACE_FINISH
    };
    /// <summary>
    /// Inside namespace ElteNex, the name ValueType resolves to this enum before System.ValueType,
    /// even with using System in scope. Code elsewhere must qualify the name to mean the system
    /// type. Values run from 0 to 8.
    /// </summary>
    public enum ValueType
    {
        DFM_NOTYPE,
        DFM_INT,
        DFM_LONG,
        DFM_BOOL,
        DFM_DOUBLE,
        DFM_CSTRINGPTR,
        DFM_COLEDATETIMEPTR,
        DFM_COLORREF,
        DFM_CUSTOM
    };
    /// <summary>
    /// DFX_UNKNOWN_PARAM is 0, so default(DFXParameterType) means unknown.
    /// </summary>
    public enum DFXParameterType
    {
        DFX_UNKNOWN_PARAM,
        DFX_FILTER_PARAM,
        DFX_CONDITION_PARAM,
        DFX_VALIDATION_PARAM,
        DFX_ADDITIONAL_INFO_PARAM
    };
    /// <summary>
    /// DFM_NO_ERROR is 0, so a default or zero value reads as success. Error codes run from 1 to
    /// 13.
    /// </summary>
    public enum DFXValidationError
    {
        DFM_NO_ERROR,
        DFM_RANGE_NO_COLAN,
        DFM_RANGE_NO_VALUE_BOTH_SIDES,
        DFM_RANGE_LHS_GREATER_THAN_RHS,
        DFM_RANGE_NOT_CONTINUOUS,
        DFM_DOUBLE_MULTIPLE_DECIMALS,
        DFM_DOUBLE_INVALID_VALUE,
        DFM_INT_INVALID_VALUE,
        DFM_LONG_INVALID_VALUE,
        DFM_BOOL_INVALID_VALUE,
        DFM_STRING_INVALID_VALUE,
        DFM_VALUE_NOT_IN_RANGE,
        DFM_VALUE_LESS_THAN_MIN,
        DFM_VALUE_MORE_THAN_MAX
    };
    /// <summary>
    /// The values are explicit, so the stage numbers stay fixed even if members are reordered.
    /// </summary>
    public enum RuleStage
    {
        Details = 0,
        Parameters = 1,
        Values = 2
    };
    /// <summary>
    /// The explicit values keep creation, editing and configuration at 0, 1 and 2.
    /// </summary>
    public enum RuleWorkflowStage
    {
        DFX_RULE_CREATION = 0,
        DFX_RULE_EDITING = 1,
        DFX_RULE_CONFIGURATION = 2
    };
}
