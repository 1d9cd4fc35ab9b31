/*
 * Moves pictures between image files on disk, PictureBox controls and a varbinary Image column in
 * several MTData tables, chosen by an integer table code. File and display entry points pass
 * writes to Image2Database and reads to Database2Image. Image2Database re-encodes the picture as
 * JPEG and picks INSERT or UPDATE by counting matching rows. Database2Image decodes the bytes of
 * the last matching row. Image2File writes to disk in the format given by the file extension,
 * after ValidateFileName resolves the folder. Each database call opens its own connection from the
 * string built once in the constructor, and failures show a message box and return false.
 */
using Microsoft.Data.SqlClient;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using System.Data;
using static System.Environment;

#nullable disable
namespace JalviNor;

public class DataImage
{
  /// <summary>
  /// Built once per instance and reused by every query; each method opens and disposes its own
  /// SqlConnection from it.
  /// </summary>
  private readonly string sqlConnectString;
  private readonly DatabaseInit databaseInit = new DatabaseInit();

  public DataImage()
  {
    this.sqlConnectString = this.databaseInit.BuildDatabaseConnectionSql("MTData");
    // -1 is the same sentinel that the table-code parameters below reject with "You must specify
    // the Table".
    this.DatabaseTableType = -1;
  }

  public int DatabaseTableType { get; set; }

  /// <summary>
  /// With an empty file name the user picks a file. Cancelling leaves the path empty, so no image
  /// is loaded and Image2Database returns true without writing. A named file that does not exist
  /// returns false.
  /// </summary>
  public bool File2Database(int setTableCode, string setItemName, string setFileName, int setState)
  {
    if (setTableCode <= -1)
    {
      ErrorCatch.ShowMessageBox("You must specify the Table", string.Empty, MessageBoxIcon.Asterisk);
      return false;
    }
    Image image = (Image) null;
    string imageFile;
    if (string.IsNullOrEmpty(setFileName))
    {
      imageFile = this.GetImageFile();
    }
    else
    {
      imageFile = setFileName;
      if (!File.Exists(imageFile))
        return false;
    }
    if (!string.IsNullOrEmpty(imageFile))
      image = Image.FromFile(imageFile);
    return this.Image2Database(setTableCode, setItemName, image, setState);
  }

  /// <summary>
  /// Chooses the file the same way as File2Database. A cancelled dialog still returns true and
  /// leaves the PictureBox unchanged, while a missing named file returns false.
  /// </summary>
  public bool File2Display(PictureBox setPictureBox, string setFileName = "")
  {
    string imageFile;
    if (string.IsNullOrEmpty(setFileName))
    {
      imageFile = this.GetImageFile();
    }
    else
    {
      imageFile = setFileName;
      if (!File.Exists(imageFile))
        return false;
    }
    if (!string.IsNullOrEmpty(imageFile))
      setPictureBox.Load(imageFile);
    return true;
  }

  public bool Display2Database(int setTableCode, string setItemName, PictureBox setPictureBox, int setPartState)
  {
    if (setTableCode <= -1)
    {
      ErrorCatch.ShowMessageBox("You must specify the Table", string.Empty, MessageBoxIcon.Asterisk);
      return false;
    }
    // An empty PictureBox counts as success, and nothing is stored.
    if (setPictureBox.Image == null)
      return true;
    Image image = setPictureBox.Image;
    return this.Image2Database(setTableCode, setItemName, image, setPartState);
  }

  public bool Database2Display(int setTableCode, string setItemName, PictureBox setPictureBox, int setPartState)
  {
    if (setTableCode <= -1)
    {
      ErrorCatch.ShowMessageBox("You must specify the Table", string.Empty, MessageBoxIcon.Asterisk);
      return false;
    }
    if (!this.Database2Image(setTableCode, setItemName, setPartState, out Image image))
      return false;
    setPictureBox.Image = image;
    return true;
  }

  /// <summary>
  /// Table codes: 0 is PartTemplate with no filter, 1 is TabLibraryOperation or TabLibraryProcess,
  /// 2 is PartWC by name and state, 3 is TabLibraryTemplates2 and 4 is PartTemplates2. A true
  /// result with a null image means no matching row.
  /// </summary>
  public bool Database2Image(
    int setTableCode,
    string setItemName,
    int setPartState,
    out Image image)
  {
    image = (Image) null;
    if (setTableCode <= -1)
    {
      ErrorCatch.ShowMessageBox("You must specify the Table", string.Empty, MessageBoxIcon.Asterisk);
      return false;
    }
    string tableName = string.Empty;
    string selectCommand = string.Empty;
    if (setTableCode == 0)
    {
      tableName = "PartTemplate";
      selectCommand = "SELECT * FROM MTData.dbo." + tableName;
    }
    else if (setTableCode == 1)
    {
      Table table = new Table();
      int inDatabase = table.InDatabaseOrLibraryInt("MTData", "MTDatabaseTables", "TabLibraryOperation", setItemName);
      // A result of 0 returns true with the image still null, and 2 switches the query to
      // TabLibraryProcess; any other value reads TabLibraryOperation.
      if (inDatabase == 0)
        return true;
      tableName = "TabLibraryOperation";
      if (inDatabase == 2)
        tableName = "TabLibraryProcess";
      selectCommand = "SELECT * FROM MTData.dbo." + tableName + " WHERE Name = @Name";
    }
    else if (setTableCode == 2)
    {
      tableName = "PartWC";
      selectCommand = "SELECT * FROM MTData.dbo.PartWC WHERE Name = @Name AND State = @State";
    }
    else if (setTableCode == 4)
    {
      tableName = "PartTemplates2";
      selectCommand = "SELECT * FROM MTData.dbo.PartTemplates2 WHERE Name = @Name";
    }
    else if (setTableCode == 3)
    {
      tableName = "TabLibraryTemplates2";
      selectCommand = "SELECT * FROM MTData.dbo.TabLibraryTemplates2 WHERE Name = @Name";
    }
    try
    {
      using (SqlConnection selectConnection = new SqlConnection(this.sqlConnectString))
      {
        selectConnection.Open();
        using (SqlCommand selectCommand1 = new SqlCommand(selectCommand, selectConnection))
        {
          // Both parameters are added for every table code, including queries that reference
          // neither @State nor @Name.
          selectCommand1.Parameters.Add("@Name", SqlDbType.NVarChar).Value = (object) setItemName ?? DBNull.Value;
          selectCommand1.Parameters.Add("@State", SqlDbType.Int).Value = setPartState;
          using (SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(selectCommand1))
          {
            DataSet dataSet = new DataSet();
            sqlDataAdapter.Fill(dataSet, tableName);
            int count = dataSet.Tables[tableName].Rows.Count;
            if (count > 0)
            {
              // When several rows match, the last one returned is used; for code 0 that is the
              // last row of the whole table. The MemoryStream stays open because an Image from
              // Image.FromStream needs its stream for as long as the image lives.
              MemoryStream memoryStream = new MemoryStream((byte[]) dataSet.Tables[tableName].Rows[count - 1]["Image"]);
              image = Image.FromStream((Stream) memoryStream);
            }
            else
              image = (Image) null;
          }
        }
      }
    }
    catch (Exception ex)
    {
      ErrorCatch.ShowErrorMessage("Datebase", "Database problem", ex.Message);
      return false;
    }
    return true;
  }

  public bool Database2File(int setTableCode, string setItemName, int setState, string setFileName)
  {
    if (setTableCode <= -1)
    {
      ErrorCatch.ShowMessageBox("You must specify the Table", string.Empty, MessageBoxIcon.Asterisk);
      return false;
    }
    // deleteFile is true, so an existing file at that path is deleted before the database read,
    // even if the read then fails.
    if (!this.ValidateFileName(setFileName, true, out string _))
      return false;
    // A missing row comes back as true with a null image, and that case is returned here as false.
    if (!this.Database2Image(setTableCode, setItemName, setState, out Image image) || image == null)
      return false;
    return this.Image2File(image, setFileName);
  }

  public bool Display2File(PictureBox setPictureBox, string setFileName)
  {
    if (setPictureBox.Image == null)
      return false;
    if (!this.ValidateFileName(setFileName, true, out string _))
      return false;
    Image image = setPictureBox.Image;
    return this.Image2File(image, setFileName);
  }

  /// <summary>
  /// A bare name such as "part.png" is placed in MTData\MTGrafx under the common application-data
  /// folder. For a rooted name such as C:\img\a.png, Path.Combine returns the name unchanged
  /// because its second argument is rooted. The target folder must already exist, or the result is
  /// false.
  /// </summary>
  public bool ValidateFileName(
    string inFileName,
    bool deleteFile,
    out string outFileName)
  {
    outFileName = string.Empty;
    if (string.IsNullOrEmpty(inFileName))
      return false;
    string directoryName = Path.GetDirectoryName(inFileName) ?? string.Empty;
    if (string.IsNullOrEmpty(directoryName))
      directoryName = Path.Combine(GetFolderPath(SpecialFolder.CommonApplicationData), "MTData", "MTGrafx");
    if (!Directory.Exists(directoryName))
      return false;
    outFileName = Path.Combine(directoryName, inFileName);
    // The non-short-circuit & also evaluates File.Exists when deleteFile is false, but the outcome
    // is the same as with &&.
    if (File.Exists(outFileName) & deleteFile)
      File.Delete(outFileName);
    return true;
  }

  /// <summary>
  /// Only .jpg, .png, .gif and .bmp are written, compared case-insensitively. Any other extension,
  /// including .jpeg and .tif, returns false after ValidateFileName has already deleted an existing
  /// file.
  /// </summary>
  public bool Image2File(Image setImage, string setFileName)
  {
    if (!this.ValidateFileName(setFileName, true, out string outFileName))
      return false;
    if (File.Exists(outFileName))
      File.Delete(outFileName);
    string extension = Path.GetExtension(outFileName);
    if (string.Compare(".jpg", extension, StringComparison.OrdinalIgnoreCase) == 0)
      setImage.Save(outFileName, ImageFormat.Jpeg);
    else if (string.Compare(".png", extension, StringComparison.OrdinalIgnoreCase) == 0)
      setImage.Save(outFileName, ImageFormat.Png);
    else if (string.Compare(".gif", extension, StringComparison.OrdinalIgnoreCase) == 0)
      setImage.Save(outFileName, ImageFormat.Gif);
    else if (string.Compare(".bmp", extension, StringComparison.OrdinalIgnoreCase) == 0)
      setImage.Save(outFileName, ImageFormat.Bmp);
    else
      return false;
    return true;
  }

  /// <summary>
  /// A null image returns true before the table code is even checked. Otherwise the image is copied
  /// into a new Bitmap and saved as JPEG, so the stored bytes are JPEG whatever the source format
  /// was.
  /// </summary>
  public bool Image2Database(
    int setTableCode,
    string setItemName,
    Image setImage,
    int setState)
  {
    // The converted name is used both for the row count and as the @Name value, so the existence
    // check and the write match the same text.
    string quotedItemName = StringFunctions.ConvertToDoubleQuotes(setItemName);
    if (setImage == null)
      return true;
    byte[] buffer;
    using (MemoryStream memoryStream = new MemoryStream())
    {
      Bitmap bitmap = new Bitmap(setImage);
      bitmap.Save((Stream) memoryStream, ImageFormat.Jpeg);
      buffer = memoryStream.ToArray();
    }
    if (setTableCode <= -1)
    {
      ErrorCatch.ShowMessageBox("You must specify the Table", string.Empty, MessageBoxIcon.Asterisk);
      return false;
    }
    string selectCommand;
    if (setTableCode == 0)
    {
      Table table = new Table();
      // Code 0 keeps unnamed rows: it inserts when PartTemplate is empty, otherwise the UPDATE has
      // no WHERE and overwrites Image in every row.
      selectCommand = table.GetSqlCount("PartTemplate", "") == 0 ? "INSERT INTO MTData.dbo.PartTemplate (Image) VALUES (@Buffer)" : "UPDATE MTData.dbo.PartTemplate SET Image = @Buffer";
    }
    else if (setTableCode == 1)
    {
      string tableName = "TabLibraryOperation";
      // State 2 writes to TabPartOperation; any other state writes to TabLibraryOperation.
      if (setState == 2)
        tableName = "TabPartOperation";
      // A count of 0 inserts a new row, and CountNameRows also returns 0 when its query fails.
      // Otherwise every row with that name is updated.
      selectCommand = this.CountNameRows(tableName, quotedItemName, null) == 0 ? "INSERT INTO MTData.dbo." + tableName + " (Name, Image) VALUES (@Name, @Buffer)" : "UPDATE MTData.dbo." + tableName + " SET Image = @Buffer WHERE Name = @Name";
    }
    else if (setTableCode == 2)
    {
      selectCommand = this.CountNameRows("PartWC", quotedItemName, setState) == 0 ? "INSERT INTO MTData.dbo.PartWC (Name, State, Image) VALUES (@Name, @State, @Buffer)" : "UPDATE MTData.dbo.PartWC SET Image = @Buffer WHERE Name = @Name AND State = @State";
    }
    else if (setTableCode == 4)
    {
      selectCommand = this.CountNameRows("PartTemplates2", quotedItemName, null) == 0 ? "INSERT INTO MTData.dbo.PartTemplates2 (Name, Image) VALUES (@Name, @Buffer)" : "UPDATE MTData.dbo.PartTemplates2 SET Image = @Buffer WHERE Name = @Name";
    }
    else if (setTableCode == 3)
    {
      selectCommand = this.CountNameRows("TabLibraryTemplates2", quotedItemName, null) == 0 ? "INSERT INTO MTData.dbo.TabLibraryTemplates2 (Name, Image) VALUES (@Name, @Buffer)" : "UPDATE MTData.dbo.TabLibraryTemplates2 SET Image = @Buffer WHERE Name = @Name";
    }
    else
      return false;
    try
    {
      using (SqlConnection updateConnection = new SqlConnection(this.sqlConnectString))
      {
        using (SqlCommand updateCommand = new SqlCommand(selectCommand, updateConnection))
        {
          // The size is set to the buffer length, so the whole JPEG byte array is sent as
          // varbinary.
          SqlParameter sqlParameter = new SqlParameter("@Buffer", SqlDbType.VarBinary, buffer.Length, ParameterDirection.Input, false, (byte) 0, (byte) 0, (string) null, DataRowVersion.Current, (object) buffer);
          updateCommand.Parameters.Add(sqlParameter);
          updateCommand.Parameters.Add("@Name", SqlDbType.NVarChar).Value = (object) quotedItemName ?? DBNull.Value;
          updateCommand.Parameters.Add("@State", SqlDbType.Int).Value = setState;
          updateConnection.Open();
          updateCommand.ExecuteNonQuery();
        }
      }
    }
    catch (Exception ex)
    {
      ErrorCatch.ShowErrorMessage("Datebase", "Database Save", ex.Message);
      return false;
    }
    return true;
  }

  private int CountNameRows(string tableName, string name, int? state)
  {
    // Only the table name is concatenated, and callers pass fixed names; name and state go in as
    // parameters. A null state leaves out the State filter.
    string commandText = "SELECT COUNT(*) FROM MTData.dbo." + tableName + " WHERE Name = @Name" + (state.HasValue ? " AND State = @State" : string.Empty);
    try
    {
      using (SqlConnection connection = new SqlConnection(this.sqlConnectString))
      {
        using (SqlCommand command = new SqlCommand(commandText, connection))
        {
          command.Parameters.Add("@Name", SqlDbType.NVarChar).Value = (object) name ?? DBNull.Value;
          if (state.HasValue)
            command.Parameters.Add("@State", SqlDbType.Int).Value = state.Value;
          connection.Open();
          return Convert.ToInt32(command.ExecuteScalar());
        }
      }
    }
    catch (Exception ex)
    {
      ErrorCatch.ShowErrorMessage("Datebase", "Database problem", ex.Message);
      // Returning 0 on error leads Image2Database to choose INSERT.
      return 0;
    }
  }

  private string GetImageFile()
  {
    OpenFileDialog openFileDialog = new OpenFileDialog()
    {
      Filter = "Image files (*.jpg, *.jpeg, *.png, *.gif, *.tif, *.tiff, *.bmp) | *.jpg; *.jpeg; *.png; *.gif; *.tif; *.tiff; *.bmp"
    };
    // Cancel gives an empty string, which the callers treat as "no file chosen".
    return openFileDialog.ShowDialog() == DialogResult.Cancel ? string.Empty : openFileDialog.FileName;
  }
}
