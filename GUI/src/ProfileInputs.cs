/*
 * Plain data holder for one profile's inputs: its process, name, image, multi-process flag, and
 * valid and invalid rule file lists.
 */
using System.Collections.Generic;

namespace GUI
{
    public class ProfileInputs
    {
        public string Process;
        public string ProfileName;
        public string ProfileImage;
        public bool IsMultiProcessProfile;
        public List<string> RuleFiles;
        public List<string> InvalidRuleFiles;

        /// <summary>
        /// Every field starts empty or false, so callers can append to the lists or read the
        /// strings without null checks.
        /// </summary>
        public ProfileInputs()
        {
            Process = string.Empty;
            ProfileName = string.Empty;
            ProfileImage = string.Empty;
            IsMultiProcessProfile = false;
            RuleFiles = new List<string>();
            InvalidRuleFiles = new List<string>();
        }
    }
}
