/*
 * Holds one part's export data in memory: scalar part settings plus four lists of struct records
 * for materials, global variables, features and feature variables. Callers fill the lists through
 * the Add methods and later adjust features found by name or by index. Because the records are
 * structs, each update method copies a list element, changes the copy and stores it back at the
 * same position. Features and feature variables are tied together only by matching index or name
 * values, never by reference.
 */
using System.Linq;
using System.Collections.Generic;
using JalviNor;
using StringComparison = System.StringComparison;

namespace EldaFen
{
    public class XmlData
    {
        /// <summary>
        /// These two lists are private, but their getters hand out the same instances, so callers
        /// can add to or change them directly.
        /// </summary>
        private readonly List<UserPartMaterial> userPartMaterial = new List<UserPartMaterial>();
        private readonly List<UserPartGlobal> userPartGlobal = new List<UserPartGlobal>();

        public List<Feature> MyFeature { get; set; } = new List<Feature>();

        public List<FeatureVariable> MyFeatureVariable { get; set; } = new List<FeatureVariable>();

        /// <summary>
        /// Reads the user name from GlobalVariables and starts AlternateKey at "0"; every other
        /// property keeps its default of null or zero.
        /// </summary>
        public XmlData()
        {
            UserName = GlobalVariables.GetUserName();
            AlternateKey = "0";

            userPartMaterial.Clear();
            userPartGlobal.Clear();
            MyFeature.Clear();
            MyFeatureVariable.Clear();
        }

        public string UserName { get; set; }

        public string TemplateName { get; set; }

        public int MethodType { get; set; }

        public int PartType { get; set; }

        public string ModelFileName { get; set; }

        public string PartNumber { get; set; }

        public string AlternateKey { get; set; }

        public string Plant { get; set; }

        public double Quantity { get; set; }

        public int PartUnit { get; set; }

        public double LearningCurve { get; set; }

        public int MaterialIndex { get; set; }

        public string SpeedFeed { get; set; }

        /// <summary>
        /// Returns the live list, not a copy.
        /// </summary>
        public List<UserPartMaterial> GetMyUserPartMaterial()
        {
            return userPartMaterial;
        }

        public List<UserPartGlobal> GetMyUserPartGlobalList()
        {
            return userPartGlobal;
        }

        public void AddUserPartMaterial(string setMaterial, int setStockShape,
            double setStockDimension1, double setStockDimension2, double setStockDimension3,
            double setStockLength, double setStockWeight, double setStockSurfaceArea,
            double setPartDimension1, double setPartDimension2, double setPartDimension3,
            double setPartDimension4, double setPartDimension5,
            double setPartWeight, double setPartSurfaceArea)
        {
            userPartMaterial.Add(new UserPartMaterial(setMaterial, setStockShape,
                        setStockDimension1, setStockDimension2, setStockDimension3,
                        setStockLength, setStockWeight, setStockSurfaceArea,
                        setPartDimension1, setPartDimension2, setPartDimension3, setPartDimension4, setPartDimension5,
                        setPartWeight, setPartSurfaceArea));
        }

        public void AddUserPartGlobal(string setVariableName, string setValue, int setUnitMeasure)
        {
            userPartGlobal.Add(new UserPartGlobal(setVariableName, setValue, setUnitMeasure));
        }

        /// <summary>
        /// Numbers features from the current count, so sequential adds give 1, 2, 3. After
        /// AddFeature(5, ...) a following automatic add gets 2, and an explicit index can repeat
        /// one that was assigned automatically.
        /// </summary>
        public void GetNextFeatureIndex(out int outFeatureIndex)
        {
            outFeatureIndex = MyFeature.Count + 1;
        }

        public void AddFeature(int setFeatureIndex, string setFeatureName, int setFeatureType)
        {
            // An index of zero asks for automatic numbering; any other value is stored as given.
            if (setFeatureIndex == 0) GetNextFeatureIndex(out setFeatureIndex);
            MyFeature.Add(new Feature(setFeatureIndex, setFeatureName, setFeatureType));
        }

        public void AddFeatureVariable(int setFeatureIndex, string setFeatureName, string setVariableName, string setVariableValue, string setVariableType,
                                    int setUnitMeasure, bool setIsPmi = false)
        {
            // The owning feature is not checked for existence, and repeated name pairs are stored
            // again.
            MyFeatureVariable.Add(new FeatureVariable(setFeatureIndex, setFeatureName, setVariableName, setVariableValue, setVariableType,
                                        setUnitMeasure, setIsPmi));
        }

        /// <summary>
        /// Collects the distinct group ids in ascending order, for example ids 3, 0, 3, 1 give [0,
        /// 1, 3]; with no features the list is empty.
        /// </summary>
        public List<int> Feature_GetDistinctGroupId()
        {
            var setGroupIdList = new List<int>();
            Feature[] list = MyFeature.ToArray();
            foreach (var gid in list.Select(x => x.GroupId).Distinct())
            {
                setGroupIdList.Add(gid);
            }
            setGroupIdList.Sort();
            return setGroupIdList;
        }

        /// <summary>
        /// Changes only the first feature whose name matches, ignoring case and using ordinal
        /// comparison; if no name matches, nothing changes. A non-empty CombineLike gets the group
        /// id as a prefix, so group 4 and "A" become "4_A", and a second call with 5 gives "5_4_A".
        /// An empty CombineLike stays empty.
        /// </summary>
        public void Feature_UpdateGroupId(string setFeatureName, int setGroupId)
        {
            for (int i = 0; i < MyFeature.Count; i++)
            {
                var x = MyFeature[i];
                if (string.Compare(setFeatureName, x.FeatureName, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    x.GroupId = setGroupId;
                    if (!string.IsNullOrEmpty(x.CombineLike))
                    {
                        string strGid = $"{setGroupId}_{x.CombineLike}";
                        x.CombineLike = strGid;
                    }
                    // The write-back is required because x is a copy of the struct, and changes
                    // made only to x would be lost.
                    MyFeature[i] = x;
                    return;
                }
            }
        }

        /// <summary>
        /// Stores the value without any group prefix, so it has to be set before
        /// Feature_UpdateGroupId for the group id to be added to it.
        /// </summary>
        public void Feature_UpdateCombineLike(string setFeatureName, string setCombineLike)
        {
            for (int i = 0; i < MyFeature.Count; i++)
            {
                var x = MyFeature[i];
                if (string.Compare(setFeatureName, x.FeatureName, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    x.CombineLike = setCombineLike;
                    MyFeature[i] = x;
                    return;
                }
            }
        }

        /// <summary>
        /// Matches on FeatureIndex and updates only the first feature with that index; an index
        /// that is not found changes nothing.
        /// </summary>
        public void Feature_UpdateParentChild(int setFeatureIndex, int setParentChildState, int setParentIndex)
        {
            for (int i = 0; i < MyFeature.Count; i++)
            {
                var x = MyFeature[i];
                if (setFeatureIndex == x.FeatureIndex)
                {
                    x.ParentChildState = setParentChildState;
                    x.ParentIndex = setParentIndex;
                    MyFeature[i] = x;
                    return;
                }
            }
        }

        /// <summary>
        /// Matches on FeatureIndex like Feature_UpdateParentChild, updating only the first hit.
        /// </summary>
        public void Feature_UpdateCombineLikeCount(int setFeatureIndex, int setCombineLikeCount)
        {
            for (int i = 0; i < MyFeature.Count; i++)
            {
                var x = MyFeature[i];
                if (setFeatureIndex == x.FeatureIndex)
                {
                    x.CombineLikeCount = setCombineLikeCount;
                    MyFeature[i] = x;
                    return;
                }
            }
        }
        
        /// <summary>
        /// Scans every variable without stopping at a match, so the last matching entry wins; both
        /// names are compared case-insensitively, and the result is "" when nothing matches.
        /// </summary>
        public void GetFeatureVariableValue(string setFeatureName, string setVariableName, out string outValue)
        {
            outValue = "";
            foreach (FeatureVariable featureVar in MyFeatureVariable)
            {
                if (string.Compare(setFeatureName, featureVar.FeatureName, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    if (string.Compare(setVariableName, featureVar.VariableName, StringComparison.OrdinalIgnoreCase) == 0) outValue = featureVar.VariableValue;
                }
            }
        }

        /// <summary>
        /// A value type, so a record read from the list is a copy and has to be stored back after
        /// it is changed.
        /// </summary>
        public struct UserPartMaterial
        {
            public UserPartMaterial(string setMaterial, int setStockShape,
                                    double setStockDimension1, double setStockDimension2, double setStockDimension3,
                                    double setStockLength, double setStockWeight, double setStockSurfaceArea,
                                    double setPartDimension1, double setPartDimension2, double setPartDimension3, double setPartDimension4, double setPartDimension5,
                                    double setPartWeight, double setPartSurfaceArea)
            {
                Material = setMaterial;
                StockShape = setStockShape;
                StockDimension1 = setStockDimension1;
                StockDimension2 = setStockDimension2;
                StockDimension3 = setStockDimension3;
                StockLength = setStockLength;
                StockWeight = setStockWeight;
                StockSurfaceArea = setStockSurfaceArea;
                PartDimension1 = setPartDimension1;
                PartDimension2 = setPartDimension2;
                PartDimension3 = setPartDimension3;
                PartDimension4 = setPartDimension4;
                PartDimension5 = setPartDimension5;
                PartWeight = setPartWeight;
                PartSurfaceArea = setPartSurfaceArea;
            }

            public string Material { get; set; }

            public int StockShape { get; set; }

            public double StockDimension1 { get; set; }

            public double StockDimension2 { get; set; }

            public double StockDimension3 { get; set; }

            public double StockLength { get; set; }

            public double StockWeight { get; set; }

            public double StockSurfaceArea { get; set; }

            public double PartDimension1 { get; set; }

            public double PartDimension2 { get; set; }

            public double PartDimension3 { get; set; }

            public double PartDimension4 { get; set; }

            public double PartDimension5 { get; set; }

            public double PartWeight { get; set; }

            public double PartSurfaceArea { get; set; }
        }

        public struct UserPartGlobal
        {
            public UserPartGlobal(string setVariableName, string setValue, int setUnitMeasure)
            {
                VariableName = setVariableName;
                Value = setValue;
                UnitMeasure = setUnitMeasure;
            }

            public string VariableName { get; set; }

            public string Value { get; set; }

            public int UnitMeasure { get; set; }
        }

        /// <summary>
        /// New features start with group, parent-child, combine count and the three rule and
        /// operation groups at 0, and CombineLike at "". Because CombineLike starts empty,
        /// Feature_UpdateGroupId adds no prefix until CombineLike has been set.
        /// </summary>
        public struct Feature
        {
            public Feature(int setFeatureIndex, string setFeatureName, int setFeatureType)
            {
                GroupId = 0;
                FeatureIndex = setFeatureIndex;
                ParentChildState = 0;
                ParentIndex = 0;
                FeatureName = setFeatureName;
                FeatureType = setFeatureType;
                CombineLike = "";
                CombineLikeCount = 0;
                RuleGroup = 0;
                OperationGroup = 0;
                OperationDetailGroup = 0;
            }

            public int GroupId { get; set; }

            public int FeatureIndex { get; set; }

            public int ParentChildState { get; set; }

            public int ParentIndex { get; set; }

            public string FeatureName { get; set; }

            public int FeatureType { get; set; }

            public string CombineLike { get; set; }

            public int CombineLikeCount { get; set; }

            public int RuleGroup { get; set; }

            public int OperationGroup { get; set; }

            public int OperationDetailGroup { get; set; }
        }

        /// <summary>
        /// Keeps its own copies of the feature's index and name; GetFeatureVariableValue finds
        /// entries by names only.
        /// </summary>
        public struct FeatureVariable
        {
            public FeatureVariable(int setFeatureIndex, string setFeatureName, string setVariableName, string setVariableValue, string setVariableType,
                                        int setUnitMeasure, bool setIsPmi)
            {
                FeatureIndex = setFeatureIndex;
                FeatureName = setFeatureName;
                VariableName = setVariableName;
                VariableValue = setVariableValue;
                VariableType = setVariableType;
                UnitMeasure = setUnitMeasure;
                IsPmi = setIsPmi;
            }

            public int FeatureIndex { get; set; }

            public string FeatureName { get; set; }

            public string VariableName { get; set; }

            public string VariableValue { get; set; }

            public string VariableType { get; set; }

            public int UnitMeasure { get; set; }

            public bool IsPmi { get; set; }
            
        }

    }
}
