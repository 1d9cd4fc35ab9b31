/*
 * Keeps licence keys and version strings in a SQL Server "library" table and checks them at run
 * time. Reads and the first key's write go through the shared Table helper, while keys two to four
 * are encrypted with one shared constant and written over a connection string built in the
 * constructor. CheckSubscription reads and decrypts the third key, validates the dates and day
 * count packed inside it, then writes a refreshed record back through WriteKey3. Failures are
 * reported through ErrorCatch message boxes and a false or empty return rather than thrown.
 */
using System;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using Microsoft.Data.SqlClient;
using JalviNor;
namespace JalviNor
{
    public class TableVersion
    {
        /// <summary>
        /// The same key encrypts keys two to four and decrypts the subscription record, so changing
        /// it makes every stored value unreadable.
        /// </summary>
        private const string EncryptionKey = "ENCRYPTION_KEY_PLACEHOLDER";

        private readonly string sqlConnectString;

        private readonly DatabaseInit databaseInit = new DatabaseInit();

        private readonly Table table = new Table();

        public TableVersion()
        {
            // Only the direct SqlConnection writers in WriteKey2 to WriteKey4 use this string; the
            // other queries go through table.
            sqlConnectString = databaseInit.BuildDatabaseConnectionSql("library_upgrade");
        }

        public string GetLicenseKey()
        {
            // An empty connection string returns empty without running any query.
            if (string.IsNullOrEmpty(sqlConnectString))
            {
                return string.Empty;
            }

            return GetKey1();
        }

        public bool CheckVersionDatabase(bool showMessage)
        {
            var libraryValue = GetVersionDatabase();
            // The stored value must match exactly, ignoring case, so a newer value fails too, as
            // does the default returned when the lookup fails.
            if (string.Compare(libraryValue, "1.0.0.400", StringComparison.OrdinalIgnoreCase) != 0)
            {
                if (showMessage)
                {
                    ErrorCatch.ShowMessageBox(string.Format("ライブラリのバージョンが違います(DBの値={0} / レジストリの値={1})" + "\r\nライブラリをアップグレードしてください。", "1.0.0.400", libraryValue), "", MessageBoxIcon.Information);
                }

                return false;
            }

            return true;
        }

        public bool CheckVersionLibrary(bool showMessage)
        {
            var licenseKey = new LicenseKey14(string.Empty, true);
            var libraryValue = GetVersionLibrary();
            var minimumValue = "1.0.0.400";
            if (licenseKey.Option_OemHCL)
            {
                minimumValue = "1.0.7.1";
            }

            if (Version.TryParse(libraryValue, out var libraryVersion) ? libraryVersion < Version.Parse(minimumValue) : string.Compare(libraryValue, minimumValue, true, CultureInfo.CurrentCulture) < 0)
            {
                if (showMessage)
                {
                    ErrorCatch.ShowMessageBox(string.Format("ライブラリのバージョンが共通ライブラリのバージョンと合っていません。" + "\r\n正しいバージョンの共通ライブラリをアップグレードしてください。" + "\r\n（必要なバージョン = {0} / 実際のバージョン = {1}", minimumValue, libraryValue), "", MessageBoxIcon.Information);
                }

                return false;
            }

            return true;
        }

        public string GetVersionDatabase()
        {
            // Returned when the lookup reports failure, and it is below every minimum checked
            // above.
            var result = "1.0.0.100";
            if (table.GetSqlString("library_version", out var value, true))
            {
                result = value;
            }

            return result;
        }

        public string GetVersionLibrary()
        {
            var result = "1.0.0.100";
            if (table.GetSqlString("library_version_library", out var value, true))
            {
                result = value;
            }

            return result;
        }

        public bool WriteKey1(string value)
        {
            // A count of zero or less stops before any update and shows a message.
            if (table.GetSqlCount("library", "licensekey1") <= 0L)
            {
                ErrorCatch.ShowMessageBox("keyカラムが存在しないため、ライセンスキーを書き込めません", "", MessageBoxIcon.Information);
                return false;
            }

            // Doubling single quotes keeps the value inside the SQL literal, and a null value
            // becomes ''. Unlike keys two to four, this key is stored unencrypted, and with no
            // WHERE clause every row of library is updated.
            var query = $"update library set licensekey1 = '{value?.Replace("'", "''")}'";
            if (!table.StoreData("library", string.Empty, query))
            {
                return false;
            }

            return true;
        }

        public bool WriteKey2(string value)
        {
            var result = true;
            var value2 = Encryption.Encrypt(value, EncryptionKey);
            try
            {
                using var sqlConnection = new SqlConnection(sqlConnectString);
                using var sqlCommand = new SqlCommand("update library set licensekey2=@value", sqlConnection);
                // The parameter is declared as nvarchar of size 50 and carries the encrypted text,
                // not the input.
                sqlCommand.Parameters.Add("@value", SqlDbType.NVarChar, 50).Value = value2;
                sqlConnection.Open();
                sqlCommand.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                ErrorCatch.ShowErrorMessage("library_upgrade", "WriteLicenseKey()", e.Message);
                result = false;
            }

            return result;
        }

        public bool WriteKey3(string value = "")
        {
            var result = true;
            // Empty or null input is replaced by a fixed string before encryption.
            if (string.IsNullOrEmpty(value))
            {
                value = "update library set licensekey3=''";
            }

            var value2 = Encryption.Encrypt(value, EncryptionKey);
            try
            {
                using var sqlConnection = new SqlConnection(sqlConnectString);
                using var sqlCommand = new SqlCommand("update library set licensekey3=@value;", sqlConnection);
                sqlCommand.Parameters.Add("@value", SqlDbType.NVarChar, 50).Value = value2;
                sqlConnection.Open();
                var num = sqlCommand.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                ErrorCatch.ShowErrorMessage("library_upgrade", "WriteLicenseKeySave()", e.Message);
                result = false;
            }

            return result;
        }

        public bool WriteKey4(string value)
        {
            var result = true;
            var value2 = Encryption.Encrypt(value, EncryptionKey);
            try
            {
                using var sqlConnection = new SqlConnection(sqlConnectString);
                using var sqlCommand = new SqlCommand("update library set licensekey4=@value", sqlConnection);
                sqlCommand.Parameters.Add("@value", SqlDbType.NVarChar, 50).Value = value2;
                sqlConnection.Open();
                sqlCommand.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                ErrorCatch.ShowErrorMessage("library_upgrade", "WriteLicenseKeyLicenseGroup()", e.Message);
                result = false;
            }

            return result;
        }

        public string GetKey1()
        {
            // Returns the raw stored text, which for keys two to four is still encrypted; an empty
            // string means the read failed.
            if (table.GetSqlString("select licensekey1 from library", out var value, true))
            {
                return value;
            }

            return string.Empty;
        }

        public string GetKey2()
        {
            if (table.GetSqlString("select licensekey2 from library", out var value, true))
            {
                return value;
            }

            return string.Empty;
        }

        public string GetKey3()
        {
            if (table.GetSqlString("select licensekey3 from library", out var value, true))
            {
                return value;
            }

            return string.Empty;
        }

        public string GetKey4()
        {
            if (table.GetSqlString("select licensekey4 from library", out var value, true))
            {
                return value;
            }

            return string.Empty;
        }

        public bool CheckSubscription()
        {
            var key = new LicenseKey14(string.Empty, true);
            // An invalid key fails silently, with no message box.
            if (!key.IsKeyValid())
            {
                return false;
            }

            // Only licence types 1 and 2 are subscriptions that go on to check the third key; any
            // other type passes here.
            if (key.LicenseType != 1)
            {
                if (key.LicenseType != 2)
                {
                    return true;
                }
            }

            var value = Encryption.Decrypt(GetKey3(), EncryptionKey);
            // The record is read as three fixed fields: a start date at 0 to 8, a second date at 8
            // to 16 and a four-digit day count at 16 to 20.
            if (value.Length <= 0 || value.Length > 20)
            {
                CheckSubscriptionMessage(10);
                return false;
            }

            var text = value.Substring(0, 8);
            var text2 = value.Substring(8, 8);
            var num = Convert.ToInt16(value.Substring(16, 4));
            var dateTime = DateTime.ParseExact(text, "yyyyMMdd", CultureInfo.InvariantCulture);
            var dateTime2 = DateTime.ParseExact(text2, "yyyyMMdd", CultureInfo.InvariantCulture);
            var today = DateTime.Today;
            if (string.Compare(text, "00000000", StringComparison.OrdinalIgnoreCase) == 0)
            {
                dateTime = today;
                dateTime2 = today;
                text = $"{DateTime.Today.Year}{DateTime.Today.Month:D2}{DateTime.Today.Day:D2}";
            }

            var text3 = $"{today:yyyyMMdd}";
            // Each failing check shows its own code from 11 to 14 and returns false without
            // rewriting the record.
            if (dateTime2 < dateTime)
            {
                CheckSubscriptionMessage(11);
                return false;
            }

            if (dateTime2 > today)
            {
                CheckSubscriptionMessage(12);
                return false;
            }

            if (dateTime > today)
            {
                CheckSubscriptionMessage(13);
                return false;
            }

            // For example, if the second date falls 45 days after the start and the stored count
            // is 30, 45 is not below 30 and the check passes; a stored count of 60 fails with code
            // 14.
            var num2 = (int)dateTime2.Subtract(dateTime).TotalDays;
            if (num2 < num)
            {
                CheckSubscriptionMessage(14);
                return false;
            }

            var text4 = $"{num2:D4}";
            var result = true;
            // An expired support date still gives false, but unlike the earlier checks it does not
            // return early, so the record below is still rewritten.
            if (DateTime.Compare(key.SupportEndDate, DateTime.Today) < 0)
            {
                CheckSubscriptionMessage(15);
                result = false;
            }

            // The new record keeps the start date, puts today in the second slot, and stores the
            // day count computed from the old dates, padded to four digits, such as "0045".
            // WriteKey3's result does not change the return value.
            var value2 = text + text3 + text4;
            var flag = WriteKey3(value2);
            return result;
        }

        public string GetSQLServerName()
        {
            // @@SERVERNAME gives the name of the connected SQL Server instance; a failed read
            // returns empty.
            if (table.GetSqlString("select @@Servername", out var value, true))
            {
                return value;
            }

            return string.Empty;
        }

        private void CheckSubscriptionMessage(int errorCode)
        {
            // Only positive codes are shown, with the code appended after "#" so the failing check
            // can be identified.
            if (errorCode > 0)
            {
                ErrorCatch.ShowMessageBox($"アクティベーションデータの有効期限が切れています。 (#{errorCode})", "", MessageBoxIcon.Information);
            }
        }
    }
}
