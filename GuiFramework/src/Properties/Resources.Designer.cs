namespace GuiFramework.Properties
{
    /// <summary>
    /// Strongly-typed access to the string resources of GuiFramework (Resources.resx).
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                    resourceMan = new global::System.Resources.ResourceManager("GuiFramework.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        public static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        public static string IDS_OK {
            get { return ResourceManager.GetString("IDS_OK", resourceCulture); }
        }

        public static string IDS_CANCEL {
            get { return ResourceManager.GetString("IDS_CANCEL", resourceCulture); }
        }

        public static string IDS_YES {
            get { return ResourceManager.GetString("IDS_YES", resourceCulture); }
        }

        public static string IDS_NO {
            get { return ResourceManager.GetString("IDS_NO", resourceCulture); }
        }
    }
}
