namespace GUI.ViewModels
{
    using System.IO;

    /// <summary>
    /// This class holds the help icon, link and information text.
    /// </summary>
    public class Help
    {
        /// <summary>
        /// Get/Set function for help Icon Path
        /// </summary>
        /// <returns>This method returns the help Icon Path</returns>
        public string HelpIconPath { get; set; }

        /// <summary>
        /// Get/Set function for link text
        /// </summary>
        /// <returns>This method returns the link text</returns>
        public string LinkText { get; set; }

        /// <summary>
        /// Get/Set function for link path
        /// </summary>
        /// <returns>This method returns the link path</returns>
        public string LinkPath { get; set; }

        /// <summary>
        /// Get/Set function for information text
        /// </summary>
        /// <returns>This method returns the information text</returns>
        public string InformationText { get; set; }

        /// <summary>
        /// A class constructor which initialises help Icon Path, linkText And InformationText
        /// </summary>
        /// <param name="helpIconPath">help Icon Path </param>
        /// <param name="linkText">link text </param>
        /// <param name="informationText">information text </param>
        /// <param name="linkPath">link path </param>
        public Help(string helpIconPath, string linkText, string informationText, string linkPath)
        {
            // File.Exists returns false for null, empty or missing paths, and a relative path is
            // resolved against the working directory. In all those cases the bundled image path is
            // used instead, without checking that it exists.
            if (File.Exists(helpIconPath))
                this.HelpIconPath = helpIconPath;
            else
                this.HelpIconPath = "../Images/dfmhelp.png";

            // The remaining values are stored as given; null is accepted.
            this.LinkText = linkText;
            this.InformationText = informationText;
            this.LinkPath = linkPath;
        }
    }
}
