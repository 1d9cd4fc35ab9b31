/*
 * Plain data holders for a report's name, description and file path, plus one token/value pair.
 */
using System.Windows.Forms;

namespace RaldaRa;

public class FileList
{
    public string Name { get; set; }
    public string Description { get; set; }
    public string FileName { get; set; }
}

public class FileInformation
{
    public string Token { get; set; }
    public string Value { get; set; }
}
