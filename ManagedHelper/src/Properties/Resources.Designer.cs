namespace ManagedHelper.Properties
{
    /// <summary>
    ///   Strongly typed access to the report strings in Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("ManagedHelper.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static string IDS_INSTANCE => ResourceManager.GetString("IDS_INSTANCE");
        internal static string IDS_INSTANCES => ResourceManager.GetString("IDS_INSTANCES");
        internal static string IDS_REMARKS => ResourceManager.GetString("IDS_REMARKS");
        internal static string IDS_RULE_SHEET_NAME => ResourceManager.GetString("IDS_RULE_SHEET_NAME");
        internal static string IDS_UNANALYZED => ResourceManager.GetString("IDS_UNANALYZED");
        internal static string UNANALYSED_FACES_RULE_NAME => ResourceManager.GetString("UNANALYSED_FACES_RULE_NAME");
    }
}
