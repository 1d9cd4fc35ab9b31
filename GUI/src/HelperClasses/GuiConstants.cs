/*
 * Holds shared, publicly writable values: process keys, shape variant names, mold add/remove
 * operation keys, Creo version labels, a drawing extension, rule-category IDs and a default
 * progress value. No field is readonly, so any code can change them at run time.
 */
using System;

namespace GUI.HelperClasses
{
    public static class GuiConstants
    {
        public static String DfxProcess = "DFX";
        public static String CostProcess = "COST";
        public static String VarRectangular="Rectangular";
        public static String VarRound="Round";
        public static String MoldEntitiesAddOperation = "ADD";
        public static String MoldEntitiesRemoveOperation = "REMOVE";
        /// <summary>
        /// The version and build fields start empty or zero, and readers see those values until
        /// something assigns them.
        /// </summary>
        public static string ProductVersion = "";
        public static string BuildVersion = "";
        public static string BuildDate = "";
        public static string CADVersion = "";
        public static int CADMainVersion = 0;

        public static string Creo5Version = "Creo 5.0";
        public static string Creo6Version = "Creo 6.0";
        public static string Creo7Version = "Creo 7.0";
        public static string Creo8Version = "Creo 8.0";
        public static string Creo9Version = "Creo 9.0";

        public static string Creo10Version = "Creo 10.0";

        public static String VarComposite = "Composite";
        public static String DRAWING_FILE_EXT = "drw";

       /// <summary>
       /// These IDs are kept as text with six decimal places, so a string comparison must match
       /// that exact form.
       /// </summary>
       public static string ID_Recommendation = "1000.000000";
       public static string ID_Ignored_Rules = "1001.000000";
       public static string ID_Passed_Rules = "1002.000000";
       public static string ID_Not_Applicable = "1003.000000";
       public static string ID_Alert = "1006.000000";

       public static int PORGRESS_PERCENTAGE_DEFAULT_VAL = 1;
    }
}
