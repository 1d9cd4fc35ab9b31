using System;

namespace GUI.ViewModels
{
    /// <summary>
    /// Name, folder and timestamp of a file.
    /// </summary>
    public class FileInformation
    {
        /// <summary>
        /// Set or Get FileName
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// Get or Set FileDirectory
        /// </summary>
        public string FileDirectory { get; set; }

        /// <summary>
        /// Get or Set FilePath
        /// </summary>
        public string FilePath { get; set; }

        /// <summary>
        /// Get or Set DateTime
        /// </summary>
        public DateTime FileDateTime { get; set; }

        /// <summary>
        /// Constructor , Init Member
        /// </summary>
        /// <param name="fileName">FileName</param>
        /// <param name="fileDirectory">FileDirectory</param>
        /// <param name="dateTime">DateTime</param>
        public FileInformation(string fileName,string fileDirectory, DateTime dateTime)
        {
            FileName = fileName;
            FileDirectory = fileDirectory;
            // Joined with one backslash, so "dir" and "a.txt" give "dir\a.txt". A directory that
            // already ends in a backslash ends up with two.
            FilePath = fileDirectory + "\\" + fileName;
            FileDateTime = dateTime;
        }

        /// <summary>
        /// Default Constructor
        /// </summary>
        public FileInformation()
        {
            // FilePath is not set here and stays null.
            FileName = "";
            FileDirectory = "";
            // Local time at construction.
            FileDateTime = DateTime.Now;
        }
    }
}
