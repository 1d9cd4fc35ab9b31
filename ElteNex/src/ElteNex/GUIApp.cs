/*
 * Connects a host application to the rule creation window through a set of static callbacks. The
 * host registers one callback per query with the Set... methods. Callers then use the matching
 * public wrapper, which forwards its arguments to that callback or returns false when none is
 * registered. CreateDFXRuleCreationWindow must run before LaunchDFXRuleCreationWindow. The launch
 * method pulls every list and default through the wrappers, hands them to the window, optionally
 * loads existing rule data and shows the window. The callbacks and the window live in static
 * fields, so they are shared by the whole process and stay in place until replaced.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Microsoft.Win32;

namespace ElteNex
{
    /// <summary>
    /// Static, so there is one window reference and one set of callbacks; registering a second
    /// callback of the same kind replaces the first.
    /// </summary>
    public static class GUIApp
    {
        #region Delegates

        /// <summary>
        /// Must run before LaunchDFXRuleCreationWindow. Each call builds a new window and
        /// overwrites the stored one, dropping the reference to any earlier window.
        /// </summary>
        public static void CreateDFXRuleCreationWindow(IntPtr iOwner)
        {
            // iOwner is passed straight to the RuleCreationFramework constructor and is not kept
            // by this class.
            ruleCreationWindow = new RuleCreationFramework(iOwner);
        }

        /// <summary>
        /// Gathers every list and default through the wrappers below, initialises the window in a
        /// fixed order and shows it. Only supportedModules, the rule data and the workflow stage
        /// come from the caller; every other choice comes from registered callbacks.
        /// </summary>
        public static void LaunchDFXRuleCreationWindow(List<string> supportedModules, RuleData inRuleData, RuleWorkflowStage ieWorkFlowStage)
        {
            // Without a prior CreateDFXRuleCreationWindow call the field is null and the whole
            // launch is skipped.
            if (ruleCreationWindow != null)
            {
                string sDefaultModule = string.Empty;
                // Wrapper results are ignored throughout this block. If a callback is not
                // registered, the local keeps its initial value, so the window receives
                // string.Empty or an empty list instead of an error.
                GetDefaultModule(ref sDefaultModule);
                List<string> suppRuleTypes = new List<string>();
                GetSupportedRuleTypes(ref suppRuleTypes);
                string sDefaultType = string.Empty;
                GetDefaultRuleType(ref sDefaultType);
                List<string> oCriticalityList = new List<string>();
                GetCriticalityList(ref oCriticalityList);
                string lDefaultArchLvl = string.Empty;
                GetDefaultCriticality(ref lDefaultArchLvl);
                List<string> oValidationsList = new List<string>();
                GetValidationsTypes(ref oValidationsList);
                string oDefaultValidType = string.Empty;
                GetDefaultValidationsType(ref oDefaultValidType);
                List<string> suppOperators = new List<string>();
                GetSupportedOperators(ref suppOperators);
                string oLinearUnit = string.Empty;
                string oAngularUnit = string.Empty;
                // One callback supplies both unit strings: the linear one first and the angular
                // one second, matching the order of the two ref arguments.
                GetUnitString(ref oLinearUnit, ref oAngularUnit);

                string selectedGrpInst = string.Empty;
                List<string> moduleGroupInstances = new List<string>();
                // Fills the group instance list and the preselected instance together. Both start
                // empty, so with no callback registered the window gets no instances and no
                // selection.
                GetGroupInstances(ref moduleGroupInstances, ref selectedGrpInst);
                // Arguments are positional and must follow the parameter order of
                // InitializeDFXRuleCreationWindow. The workflow stage sits between the operators
                // and the unit strings, not at the end.
                ruleCreationWindow.InitializeDFXRuleCreationWindow(supportedModules, sDefaultModule, suppRuleTypes, sDefaultType, oCriticalityList, lDefaultArchLvl, oValidationsList, oDefaultValidType, suppOperators, ieWorkFlowStage, oLinearUnit, oAngularUnit);
                ruleCreationWindow.InitialiseGroupInstances(moduleGroupInstances, selectedGrpInst);

                // Existing rule data is applied only after the lists and group instances are set,
                // and only when a non-null RuleData is passed. With null, the window holds just
                // the values gathered above.
                if (inRuleData != null)
                    ruleCreationWindow.PopulateRulesData(inRuleData);

                // Called last, after all initialisation and any rule data population.
                ruleCreationWindow.ShowDialog();
            }
        }

        /// <summary>
        /// Public mutable list created once when the type is initialised and shared by every
        /// caller. Nothing in this class clears or replaces it, so its contents carry over from one
        /// window launch to the next.
        /// </summary>
        public static List<string> selectedConstraints = new List<string>();

        /// <summary>
        /// Each callback field starts null and stays null until its setter registers a callback;
        /// every wrapper checks for null before invoking.
        /// </summary>
        private static GetDefaultModuleDelegate getDefaultModuleDelegate = null;
        /// <summary>
        /// Same contract as every wrapper below: returns the callback's result, or returns false
        /// without touching the ref argument when no callback is registered. A false result
        /// therefore cannot tell a missing callback from one that reported failure.
        /// </summary>
        public static bool GetDefaultModule(ref string defaultModule)
        {
            if (getDefaultModuleDelegate != null)
                return getDefaultModuleDelegate(ref defaultModule);
            return false;
        }

        private static GetSupportedCategoriesDelegate getSupportedCategoriesDelegate = null;
        /// <summary>
        /// The ref parameter named supportedModules receives the list for selectedModule. Because
        /// it is ref, the callback may replace the caller's list instance instead of filling the
        /// one passed in.
        /// </summary>
        public static bool GetSupportedCategories(string selectedModule, ref List<string> supportedModules)
        {
            if (getSupportedCategoriesDelegate != null)
                return getSupportedCategoriesDelegate(selectedModule, ref supportedModules);
            return false;
        }

        private static GetDefaultModuleCategoryDelegate getDefaultModuleCategoryDelegate = null;
        public static bool GetDefaultModuleCategory(string selectedModule, ref string defaultCategory)
        {
            if (getDefaultModuleCategoryDelegate != null)
                return getDefaultModuleCategoryDelegate(selectedModule, ref defaultCategory);
            return false;
        }

        private static GetSupportedRuleTypesDelegate getSupportedRuleTypesDelegate = null;
        public static bool GetSupportedRuleTypes(ref List<string> ruleTypes)
        {
            if (getSupportedRuleTypesDelegate != null)
                return getSupportedRuleTypesDelegate(ref ruleTypes);
            return false;
        }

        private static GetDefaultRuleTypeDelegate getDefaultRuleTypeDelegate = null;
        public static bool GetDefaultRuleType(ref string defaultRuleType)
        {
            if (getDefaultRuleTypeDelegate != null)
                return getDefaultRuleTypeDelegate(ref defaultRuleType);
            return false;
        }

        private static GetDefaultFeatureDelegate getDefaultFeatureDelegate = null;
        public static bool GetDefaultFeature(string selectedModule, string selectedCategory, ref string defaultFeature)
        {
            if (getDefaultFeatureDelegate != null)
                return getDefaultFeatureDelegate(selectedModule, selectedCategory, ref defaultFeature);
            return false;
        }

        private static GetDefaultSourceObjectDelegate getDefaultSourceObjectDelegate = null;
        /// <summary>
        /// Source and target defaults are looked up by feature only, unlike the supported object
        /// lists, which also take module and category.
        /// </summary>
        public static bool GetDefaultSourceObject(string selectedFeature, ref string defaultObject)
        {
            if (getDefaultSourceObjectDelegate != null)
                return getDefaultSourceObjectDelegate(selectedFeature, ref defaultObject);
            return false;
        }

        private static GetDefaultTargetObjectDelegate getDefaultTargetObjectDelegate = null;
        public static bool GetDefaultTargetObject(string selectedFeature, ref string defaultObject)
        {
            if (getDefaultTargetObjectDelegate != null)
                return getDefaultTargetObjectDelegate(selectedFeature, ref defaultObject);
            return false;
        }

        private static GetSupportedFeaturesDelegate getSupportedFeaturesDelegate = null;
        public static bool GetSupportedFeatures(string selectedModule, string selectedCategory, ref List<string> supportedFeatures)
        {
            if (getSupportedFeaturesDelegate != null)
                return getSupportedFeaturesDelegate(selectedModule, selectedCategory, ref supportedFeatures);
            return false;
        }

        private static GetSupportedModuleLevelFeaturesDelegate getSupportedModuleLevelFeaturesDelegate = null;
        /// <summary>
        /// Takes the selected feature on top of module and category, so the list is tied to one
        /// feature within a category.
        /// </summary>
        public static bool GetSupportedModuleLevelFeatures(string selectedModule, string selectedCategory, string selectedFeature, ref List<string> supportedFeatures)
        {
            if (getSupportedModuleLevelFeaturesDelegate != null)
                return getSupportedModuleLevelFeaturesDelegate(selectedModule, selectedCategory, selectedFeature, ref supportedFeatures);
            return false;
        }

        private static GetSourceSupportedObjectsDelegate getSourceSupportedObjectsDelegate = null;
        /// <summary>
        /// Source and target object lists share one signature but use separate callbacks, so the
        /// host may return different objects for each side.
        /// </summary>
        public static bool GetSourceSupportedObjects(string selectedModule, string selectedCategory, string selectedFeature, ref List<string> supportedObjects)
        {
            if (getSourceSupportedObjectsDelegate != null)
                return getSourceSupportedObjectsDelegate(selectedModule, selectedCategory, selectedFeature, ref supportedObjects);
            return false;
        }

        private static GetTargetSupportedObjectsDelegate getTargetSupportedObjectsDelegate = null;
        public static bool GetTargetSupportedObjects(string selectedModule, string selectedCategory, string selectedFeature, ref List<string> supportedObjects)
        {
            if (getTargetSupportedObjectsDelegate != null)
                return getTargetSupportedObjectsDelegate(selectedModule, selectedCategory, selectedFeature, ref supportedObjects);
            return false;
        }

        private static GetParameterMethodsDelegate getParameterMethodsDelegate = null;
        /// <summary>
        /// Looked up by module, feature and parameter name; the category is not part of this key.
        /// </summary>
        public static bool GetParameterMethods(string selectedModule, string selectedFeature, string parameter, ref List<string> supportedMethods)
        {
            if (getParameterMethodsDelegate != null)
                return getParameterMethodsDelegate(selectedModule, selectedFeature, parameter, ref supportedMethods);
            return false;
        }

        private static GetCriticalityListDelegate getCriticalityListDelegate = null;
        public static bool GetCriticalityList(ref List<string> criticalityList)
        {
            if (getCriticalityListDelegate != null)
                return getCriticalityListDelegate(ref criticalityList);
            return false;
        }

        private static GetDefaultCriticalityDelegate getDefaultCriticalityDelegate = null;
        public static bool GetDefaultCriticality(ref string defaultCriticality)
        {
            if (getDefaultCriticalityDelegate != null)
                return getDefaultCriticalityDelegate(ref defaultCriticality);
            return false;
        }

        private static GetValidationsTypesDelegate getValidationsTypesDelegate = null;
        public static bool GetValidationsTypes(ref List<string> validationsTypes)
        {
            if (getValidationsTypesDelegate != null)
                return getValidationsTypesDelegate(ref validationsTypes);
            return false;
        }

        private static GetDefaultValidationsTypeDelegate getDefaultValidationsTypeDelegate = null;
        public static bool GetDefaultValidationsType(ref string validationType)
        {
            if (getDefaultValidationsTypeDelegate != null)
                return getDefaultValidationsTypeDelegate(ref validationType);
            return false;
        }

        private static GetSupportedOperatorsDelegate getSupportedOperatorsDelegate = null;
        public static bool GetSupportedOperators(ref List<string> supportedOperators)
        {
            if (getSupportedOperatorsDelegate != null)
                return getSupportedOperatorsDelegate(ref supportedOperators);
            return false;
        }

        private static GetRuleImagePathsDelegate getRuleImagePathsDelegate = null;
        /// <summary>
        /// Fills six outputs in one call: five int-keyed dictionaries of IntPtr values, plus one
        /// string-keyed dictionary of such dictionaries. All are ref, so the callback can replace
        /// any of them; with no callback, each is left as the caller passed it.
        /// </summary>
        public static bool GetRuleImagePaths(string selectedModule, string selectedCategory, string selectedFeature, string selectedObject1, string selectedObject2, ref Dictionary<int, IntPtr> oFeatureImagePathList, ref Dictionary<int, IntPtr> oModuleImageList, ref Dictionary<int, IntPtr> oPartImageLis, ref Dictionary<int, IntPtr> oObj1ImagesPtr, ref Dictionary<int, IntPtr> oObj2ImagesPtr, ref Dictionary<string, Dictionary<int, IntPtr>> iModuleLevelFeatImageList)
        {
            if (getRuleImagePathsDelegate != null)
                return getRuleImagePathsDelegate(selectedModule, selectedCategory, selectedFeature, selectedObject1, selectedObject2, ref oFeatureImagePathList, ref oModuleImageList, ref oPartImageLis, ref oObj1ImagesPtr, ref oObj2ImagesPtr, ref iModuleLevelFeatImageList);
            return false;
        }

        private static OnOKDelegate onOKDelegate = null;
        /// <summary>
        /// Forwards the finished RuleData to the host. With no callback registered it returns
        /// false, the same value the callback itself could return.
        /// </summary>
        public static bool OnOK(RuleData ruleData)
        {
            if (onOKDelegate != null)
                return onOKDelegate(ruleData);
            return false;
        }

        private static GetSupportedPartParametersDelegate getSupportedPartParametersDelegate = null;
        /// <summary>
        /// supportedEntity narrows the lookup beyond module, category and feature, and the results
        /// are DFXDisplayParam items rather than strings.
        /// </summary>
        public static bool GetSupportedPartParameters(string selectedModule, string selectedCategory, string selectedFeature, string supportedEntity, ref List<DFXDisplayParam> supportedPartParameters)
        {
            if (getSupportedPartParametersDelegate != null)
                return getSupportedPartParametersDelegate(selectedModule, selectedCategory, selectedFeature, supportedEntity, ref supportedPartParameters);
            return false;
        }

        private static MainWindow mainWindow = null;

        private static OnShowRuleHelpClickDelegate OnShowRuleHelpDelegate = null;
        /// <summary>
        /// Forwards only the rule name; what is shown is decided entirely by the registered
        /// callback.
        /// </summary>
        public static bool ShowCHMHelp(string csRuleName)
        {
            if (OnShowRuleHelpDelegate != null)
                return OnShowRuleHelpDelegate(csRuleName);
            return false;
        }


        /// <summary>
        /// Declared without an access modifier, so it is private like the other callback fields. It
        /// shares its name with its delegate type.
        /// </summary>
        static GetSupportedPartEntitiesDelegate GetSupportedPartEntitiesDelegate = null;
        public static bool GetSupportedPartEntities(string selectedModule, string selectedCategory, string selectedFeature, ref List<string> supportedPartParameters)
        {
            if (GetSupportedPartEntitiesDelegate != null)
                return GetSupportedPartEntitiesDelegate(selectedModule, selectedCategory, selectedFeature, ref supportedPartParameters);
            return false;
        }

        private static GetSupportedModuleParametersDelegate getSupportedModuleParametersDelegate = null;
        /// <summary>
        /// Module parameters are keyed by module alone, whereas feature parameters below also need
        /// category, feature and both selected objects.
        /// </summary>
        public static bool GetSupportedModuleParameters(string selectedModule, ref List<DFXDisplayParam> supportedModuleParameters)
        {
            if (getSupportedModuleParametersDelegate != null)
                return getSupportedModuleParametersDelegate(selectedModule, ref supportedModuleParameters);

            return false;
        }

        private static GetSupportedFeatureParametersDelegate getSupportedFeatureParametersDelegate = null;
        public static bool GetSupportedFeatureParameters(string selectedModule, string selectedCategory, string selectedFeature, string selectedObject1, string selectedObject2, ref List<DFXDisplayParam> supportedFeatureParameters)
        {
            if (getSupportedFeatureParametersDelegate != null)
                return getSupportedFeatureParametersDelegate(selectedModule, selectedCategory, selectedFeature, selectedObject1, selectedObject2, ref supportedFeatureParameters);

            return false;
        }

        private static GetSupportedModuleLevelFeatureParametersDelegate getSupportedModuleLevelFeatureParametersDelegate = null;
        /// <summary>
        /// Keyed by the selected feature and a module-level feature name, without module or
        /// category.
        /// </summary>
        public static bool GetSupportedModuleLevelFeatureParameters(string selectedFeature, string moduleLevelFeature, ref List<DFXDisplayParam> supportedFeatureParameters)
        {
            if (getSupportedModuleLevelFeatureParametersDelegate != null)
                return getSupportedModuleLevelFeatureParametersDelegate(selectedFeature, moduleLevelFeature, ref supportedFeatureParameters);

            return false;
        }

        private static GetSupportedObjectParametersDelegate getSupportedObjectParametersDelegate = null;
        /// <summary>
        /// Keyed only by the selected object's name.
        /// </summary>
        public static bool GetSupportedObjectParameters(string selectedObject, ref List<DFXDisplayParam> supportedObjectParameters)
        {
            if (getSupportedObjectParametersDelegate != null)
                return getSupportedObjectParametersDelegate(selectedObject, ref supportedObjectParameters);

            return false;
        }

        private static GetPartParamDetailsDelegate getPartParamDetailsDelegate = null;
        /// <summary>
        /// Part parameter details are keyed by parameter name alone; the module and feature
        /// variants below add the selection context. paramDetails is ref, so the callback may
        /// replace it; with no callback it is left as passed.
        /// </summary>
        public static bool GetPartParamDetails(string param, ref DFXParameterConstraint paramDetails)
        {
            if (getPartParamDetailsDelegate != null)
                return getPartParamDetailsDelegate(param, ref paramDetails);

            return false;
        }

        private static GetModuleParamDetailsDelegate getModuleParamDetailsDelegate = null;
        /// <summary>
        /// Same selection keys as GetSupportedCategories and GetDefaultModuleCategory, plus the
        /// parameter name.
        /// </summary>
        public static bool GetModuleParamDetails(string selectedModule, string selectedCategory, string param, ref DFXParameterConstraint paramDetails)
        {
            if (getModuleParamDetailsDelegate != null)
                return getModuleParamDetailsDelegate(selectedModule, selectedCategory, param, ref paramDetails);

            return false;
        }

        private static GetFeatureParamDetailsDelegate getFeatureParamDetailsDelegate = null;
        public static bool GetFeatureParamDetails(string selectedModule, string selectedCategory, string selectedFeature, string param, ref DFXParameterConstraint paramDetails)
        {
            if (getFeatureParamDetailsDelegate != null)
                return getFeatureParamDetailsDelegate(selectedModule, selectedCategory, selectedFeature, param, ref paramDetails);

            return false;
        }

        private static IsExpressionNumericTypeDelegate isExpressionNumericTypeDelegate = null;
        /// <summary>
        /// With no callback registered this returns false, so every expression is reported as
        /// non-numeric.
        /// </summary>
        public static bool IsExpressionNumericType(string expression)
        {
            if (isExpressionNumericTypeDelegate != null)
                return isExpressionNumericTypeDelegate(expression);

            return false;
        }

        private static GetUnitStringDelegate getUnitStringDelegate = null;
        /// <summary>
        /// Both strings are ref outputs of a single callback; LaunchDFXRuleCreationWindow starts
        /// both as String.Empty.
        /// </summary>
        public static bool GetUnitString(ref string linUnit, ref string angUnit)
        {
            if (getUnitStringDelegate != null)
                return getUnitStringDelegate(ref linUnit, ref angUnit);
            return false;
        }

        private static GetRuleDirDelegate getRuleDirDelegate = null;
        /// <summary>
        /// Supplies the starting folder for OpenBrowserUI, where an empty result stops the file
        /// dialog from opening.
        /// </summary>
        public static bool GetRuleDir(ref string ruleDir)
        {
            if (getRuleDirDelegate != null)
                return getRuleDirDelegate(ref ruleDir);
            return false;
        }

        private static GetExpressionValueAndParamTypeDelegate getExpressionValueAndParamTypeDelegate = null;
        /// <summary>
        /// All three outputs are ref, so callers must assign them before the call, and they keep
        /// those values when no callback is registered.
        /// </summary>
        public static bool GetExpressionValueAndParamType(string expression, ref long valueType, ref long paramType, ref bool isSingleParamExp)
        {
            if (getExpressionValueAndParamTypeDelegate != null)
                return getExpressionValueAndParamTypeDelegate(expression, ref valueType, ref paramType, ref isSingleParamExp);

            return false;
        }

        /// <summary>
        /// Declared together, but each has its own setter and wrapper below.
        /// </summary>
        private static IsProductRuleDelegate isProductRuleDelegate = null;
        private static IsZeroValueAllowedDelegate isZeroValueAllowedDelegate = null;

        /// <summary>
        /// With no callback registered this yields false, so zero is reported as not allowed for
        /// every parameter.
        /// </summary>
        public static bool IsZeroValueAllowed(string iModNameStr, string iCateNameStr, string iFeatNameStr, string iParamNameStr)
        {
            if (isZeroValueAllowedDelegate != null)
                return isZeroValueAllowedDelegate(iModNameStr, iCateNameStr, iFeatNameStr, iParamNameStr);

            return false;
        }

        /// <summary>
        /// Takes no arguments, so the answer comes entirely from the registered callback.
        /// </summary>
        public static bool IsProductRule()
        {
            if (isProductRuleDelegate != null)
                return isProductRuleDelegate();

            return false;
        }

        private static IsRuleExistDelegate isRuleExistDelegate = null;

        /// <summary>
        /// With no callback registered, every rule name is reported as not existing.
        /// </summary>
        public static bool IsRuleExist(string ruleName)
        {
            if (isRuleExistDelegate != null)
                return isRuleExistDelegate(ruleName);

            return false;
        }

        private static IsValidParametersUsedDelegate isValidParametersUsedDelegate = null;
        /// <summary>
        /// With no callback registered, the check reports failure and oErrMsg keeps whatever the
        /// caller put in it.
        /// </summary>
        public static bool IsValidParametersUsed(RuleData ruleData, ref string oErrMsg)
        {
            if (isValidParametersUsedDelegate != null)
                return isValidParametersUsedDelegate(ruleData, ref oErrMsg);

            return false;
        }
        #endregion

        #region Delegate Setters

        /// <summary>
        /// Same contract for every setter: a null argument is ignored, so a registered callback can
        /// be replaced but never cleared back to null.
        /// </summary>
        public static void SetDefaultModuleDelegate(GetDefaultModuleDelegate inDelegate)
        {
            if (inDelegate != null)
                getDefaultModuleDelegate = inDelegate;
        }

        public static void SetSupportedCategoriesDelegate(GetSupportedCategoriesDelegate inDelegate)
        {
            if (inDelegate != null)
                getSupportedCategoriesDelegate = inDelegate;
        }

        public static void SetDefaultModuleCategoryDelegate(GetDefaultModuleCategoryDelegate inDelegate)
        {
            if (inDelegate != null)
                getDefaultModuleCategoryDelegate = inDelegate;
        }

        public static void SetSupportedRuleTypesDelegate(GetSupportedRuleTypesDelegate inDelegate)
        {
            if (inDelegate != null)
                getSupportedRuleTypesDelegate = inDelegate;
        }

        public static void SetDefaultRuleTypeDelegate(GetDefaultRuleTypeDelegate inDelegate)
        {
            if (inDelegate != null)
                getDefaultRuleTypeDelegate = inDelegate;
        }

        public static void SetSupportedFeaturesDelegate(GetSupportedFeaturesDelegate inDelegate)
        {
            if (inDelegate != null)
                getSupportedFeaturesDelegate = inDelegate;
        }

        public static void SetSupportedModuleLevelFeaturesDelegate(GetSupportedModuleLevelFeaturesDelegate inDelegate)
        {
            if (inDelegate != null)
                getSupportedModuleLevelFeaturesDelegate = inDelegate;
        }

        public static void SetSourceSupportedObjectsDelegate(GetSourceSupportedObjectsDelegate inDelegate)
        {
            if (inDelegate != null)
                getSourceSupportedObjectsDelegate = inDelegate;
        }

        public static void SetTargetSupportedObjectsDelegate(GetTargetSupportedObjectsDelegate inDelegate)
        {
            if (inDelegate != null)
                getTargetSupportedObjectsDelegate = inDelegate;
        }

        public static void SetParameterMethodsDelegate(GetParameterMethodsDelegate inDelegate)
        {
            if (inDelegate != null)
                getParameterMethodsDelegate = inDelegate;
        }

        public static void SetDefaultFeatureDelegate(GetDefaultFeatureDelegate inDelegate)
        {
            if (inDelegate != null)
                getDefaultFeatureDelegate = inDelegate;
        }

        public static void SetDefaultSourceObjectDelegate(GetDefaultSourceObjectDelegate inDelegate)
        {
            if (inDelegate != null)
                getDefaultSourceObjectDelegate = inDelegate;
        }

        public static void SetDefaultTargetObjectDelegate(GetDefaultTargetObjectDelegate inDelegate)
        {
            if (inDelegate != null)
                getDefaultTargetObjectDelegate = inDelegate;
        }

        public static void SetCriticalityListDelegate(GetCriticalityListDelegate inDelegate)
        {
            if (inDelegate != null)
                getCriticalityListDelegate = inDelegate;
        }

        public static void SetDefaultCriticalityDelegate(GetDefaultCriticalityDelegate inDelegate)
        {
            if (inDelegate != null)
                getDefaultCriticalityDelegate = inDelegate;
        }

        public static void SetValidationsTypesDelegate(GetValidationsTypesDelegate inDelegate)
        {
            if (inDelegate != null)
                getValidationsTypesDelegate = inDelegate;
        }

        public static void SetDefaultValidationsTypeDelegate(GetDefaultValidationsTypeDelegate inDelegate)
        {
            if (inDelegate != null)
                getDefaultValidationsTypeDelegate = inDelegate;
        }

        public static void SetSupportedOperatorsDelegate(GetSupportedOperatorsDelegate inDelegate)
        {
            if (inDelegate != null)
                getSupportedOperatorsDelegate = inDelegate;
        }

        public static void SetRuleImagePathsDelegate(GetRuleImagePathsDelegate inDelegate)
        {
            if (inDelegate != null)
                getRuleImagePathsDelegate = inDelegate;
        }

        public static void SetOnOKDelegate(OnOKDelegate inDelegate)
        {
            if (inDelegate != null)
                onOKDelegate = inDelegate;
        }

        public static void SetOnShowRuleHelpDelegate(OnShowRuleHelpClickDelegate inDelegate)
        {
            if (inDelegate != null)
                OnShowRuleHelpDelegate = inDelegate;
        }

        public static void SetSupportedPartParametersDelegate(GetSupportedPartParametersDelegate inDelegate)
        {
            if (inDelegate != null)
                getSupportedPartParametersDelegate = inDelegate;
        }

        public static void SetSupportedPartEntitiesDelegate(GetSupportedPartEntitiesDelegate inDelegate)
        {
            // Assigns the field that shares its delegate type's name.
            if (inDelegate != null)
                GetSupportedPartEntitiesDelegate = inDelegate;
        }

        public static void SetSupportedModuleParametersDelegate(GetSupportedModuleParametersDelegate inDelegate)
        {
            if (inDelegate != null)
                getSupportedModuleParametersDelegate = inDelegate;
        }

        public static void SetSupportedFeatureParametersDelegate(GetSupportedFeatureParametersDelegate inDelegate)
        {
            if (inDelegate != null)
                getSupportedFeatureParametersDelegate = inDelegate;
        }

        public static void SetSupportedModuleLevelFeatureParametersDelegate(GetSupportedModuleLevelFeatureParametersDelegate inDelegate)
        {
            if (inDelegate != null)
                getSupportedModuleLevelFeatureParametersDelegate = inDelegate;
        }

        public static void SetSupportedObjectParametersDelegate(GetSupportedObjectParametersDelegate inDelegate)
        {
            if (inDelegate != null)
                getSupportedObjectParametersDelegate = inDelegate;
        }

        public static void SetPartParamDetailsDelegate(GetPartParamDetailsDelegate inDelegate)
        {
            if (inDelegate != null)
                getPartParamDetailsDelegate = inDelegate;
        }

        public static void SetModuleParamDetailsDelegate(GetModuleParamDetailsDelegate inDelegate)
        {
            if (inDelegate != null)
                getModuleParamDetailsDelegate = inDelegate;
        }

        public static void SetFeatureParamDetailsDelegate(GetFeatureParamDetailsDelegate inDelegate)
        {
            if (inDelegate != null)
                getFeatureParamDetailsDelegate = inDelegate;
        }

        public static void SetIsExpressionNumericTypeDelegate(IsExpressionNumericTypeDelegate inDelegate)
        {
            if (inDelegate != null)
                isExpressionNumericTypeDelegate = inDelegate;
        }

        public static void SetUnitStringDelegate(GetUnitStringDelegate inDelegate)
        {
            if (inDelegate != null)
                getUnitStringDelegate = inDelegate;
        }

        public static void SetRuleDirDelegate(GetRuleDirDelegate inDelegate)
        {
            if (inDelegate != null)
                getRuleDirDelegate = inDelegate;
        }

        public static void SetGetExpressionValueAndParamType(GetExpressionValueAndParamTypeDelegate inDelegate)
        {
            if (inDelegate != null)
                getExpressionValueAndParamTypeDelegate = inDelegate;
        }

        public static void SetIsProductRuleDelegate(IsProductRuleDelegate inDelegate)
        {
            if (inDelegate != null)
                isProductRuleDelegate = inDelegate;
        }

        public static void SetIsZeroValueAllowedDelegate(IsZeroValueAllowedDelegate inDelegate)
        {
            if (inDelegate != null)
                isZeroValueAllowedDelegate = inDelegate;
        }

        public static void SetIsRuleExistDelegate(IsRuleExistDelegate inDelegate)
        {
            if (inDelegate != null)
                isRuleExistDelegate = inDelegate;
        }

        public static void SetIsValidParametersUsedDelegate(IsValidParametersUsedDelegate inDelegate)
        {
            if (inDelegate != null)
                isValidParametersUsedDelegate = inDelegate;
        }

        #endregion

        /// <summary>
        /// Set only by CreateDFXRuleCreationWindow. Until then it stays null, which turns
        /// LaunchDFXRuleCreationWindow into a no-op.
        /// </summary>
        private static RuleCreationFramework ruleCreationWindow = null;

        private static GroupInstancesDelegate getGroupInstanceDelegate = null;
        /// <summary>
        /// Fills the instance list and the preselected instance in one call;
        /// LaunchDFXRuleCreationWindow passes both to InitialiseGroupInstances.
        /// </summary>
        public static bool GetGroupInstances(ref List<string> groupInstances, ref string selectedGrpInst)
        {
            if(getGroupInstanceDelegate!=null)
                return getGroupInstanceDelegate(ref groupInstances, ref selectedGrpInst);
            return false;
        }

        /// <summary>
        /// Registers the callback read by GetGroupInstances; as with the other setters, null is
        /// ignored.
        /// </summary>
        public static void SetGroupInstanceselegate(GroupInstancesDelegate inDelegate)
        {
            if (inDelegate != null)
                getGroupInstanceDelegate = inDelegate;
        }

        /// <summary>
        /// Shows a file picker for rule files and writes the chosen path into csFileName. The path
        /// is written only on confirmation, so callers should preset csFileName and compare it
        /// afterwards to detect a cancel.
        /// </summary>
        public static void OpenBrowserUI(ref string csFileName)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            // Filter format is display text, a pipe, then the pattern, so only files ending in
            // .DFXRule are listed.
            dlg.Filter = "Rule file|*.DFXRule";
            string sRuleDir = String.Empty;
            // The rule directory comes from the host callback; with none registered it stays
            // String.Empty.
            GetRuleDir(ref sRuleDir);
            dlg.InitialDirectory  = sRuleDir;
            // An empty directory skips the dialog entirely, so csFileName is returned unchanged.
            if (dlg.InitialDirectory == String.Empty)
            {
                
            }
            else
            {
                // The result is bool? because the dialog can return null as well as true or false;
                // only an explicit true counts as a selection.
                bool? result = dlg.ShowDialog();

                if(result==true)
                {
                    csFileName = dlg.FileName;
                }
            }

        }

    }

}
