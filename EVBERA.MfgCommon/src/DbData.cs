/*
 * Holds shared database helpers for a WinForms client, mostly aimed at SQL Server through the
 * ADO.NET interfaces. Query helpers open the connection if it is not already open, run the work,
 * and usually close it afterwards. The login helper reads the server and database from an INI file
 * or from its arguments and takes the user and password from per-user registry settings, showing a
 * login dialog when these are missing. After a successful connect it writes them back. The value
 * formatters turn CLR values into SQL literal text, and InsertData uses them to build one INSERT
 * statement per DataTable row.
 */
using Microsoft.Data.SqlClient;
using System;
using System.Data;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using EVBERA.MfgCommon.Forms;

namespace EVBERA.MfgCommon
{

    /// <summary>
    ///  tridni objekt poskytuje sadu metod pro zpracovani dat vytvorene tabulky
    /// </summary>
    public class DbData
    {
        /// <summary>
        /// Selects the literal syntax used by GetStringValueForDatabaseInsert: MsSql gives
        /// single-quoted text with an optional N prefix and convert(datetime,...), while MySql
        /// gives double-quoted backslash-escaped text and TIMESTAMP(...).
        /// </summary>
        public enum DbType { MsSql, MySql };
        
        /// <summary>
        /// Coarse category of a column's data, produced from a SqlDbType by
        /// GetPropertyDataTypeBySqlDbType.
        /// </summary>
        public enum PropertyDataType
        {
            String, Numeric, Bool, DateTime, Image
        }

        /// <summary>
        /// Maps each listed SqlDbType to a coarse category; any type not listed, for example
        /// SqlDbType.Float, Money or DateTime2, throws instead of falling back, so the Image set on
        /// the first line is never returned as a default.
        /// </summary>
        public static PropertyDataType GetPropertyDataTypeBySqlDbType(SqlDbType dbType)
        {
            PropertyDataType ePropDT = PropertyDataType.Image;

            switch (dbType)
            {
                case SqlDbType.Bit:
                    ePropDT = PropertyDataType.Bool;
                    break;
                case SqlDbType.DateTime:
                    ePropDT = PropertyDataType.DateTime;
                    break;
                case SqlDbType.BigInt:
                case SqlDbType.Decimal:
                case SqlDbType.Int:
                case SqlDbType.Real:
                case SqlDbType.SmallInt:
                case SqlDbType.TinyInt:
                    ePropDT = PropertyDataType.Numeric;
                    break;
                case SqlDbType.Char:
                case SqlDbType.NChar:
                case SqlDbType.NVarChar:
                case SqlDbType.VarChar:
                    ePropDT = PropertyDataType.String;
                    break;
                case SqlDbType.Binary:
                case SqlDbType.VarBinary:
                    ePropDT = PropertyDataType.Image;
                    break;
                // The message carries the method name read through reflection and the rejected
                // enum value.
                default:
                    throw new Exception("method:" + MethodBase.GetCurrentMethod().Name + ": unhandled dbType:" + dbType);
            }
            return ePropDT;
        }

        /// <summary>
        /// Describes one table column (name, SQL type, nullability, size and scale, comment)
        /// together with free object slots that callers fill in themselves; TableName and the
        /// object slots start as null.
        /// </summary>
        public class SqlTableField
        {
            /// <summary>
            /// Each constructor fills the fields it does not take with the same defaults: nullable,
            /// Size and Decimals 0, empty Comment, IsBomNodeType false, and DisplayName equal to
            /// Name.
            /// </summary>
            public SqlTableField(string Name, SqlDbType DbType)
            {
                this.Name = Name;
                this.DbType = DbType;
                CanBeNull = true;
                Size = 0;
                Decimals = 0;
                Comment = "";
                IsBomNodeType = false;
                DisplayName = Name;
            }

            public SqlTableField(string Name, SqlDbType DbType, bool CanBeNull, string Comment)
            {
                this.Name = Name;
                this.DbType = DbType;
                this.CanBeNull = CanBeNull;
                Size = 0;
                Decimals = 0;
                this.Comment = Comment;
                IsBomNodeType = false;
                DisplayName = Name;
            }

            public SqlTableField(string Name, SqlDbType DbType, bool CanBeNull,
                                        int Size, string Comment)
            {
                this.Name = Name;
                this.DbType = DbType;
                this.CanBeNull = CanBeNull;
                this.Size = Size;
                Decimals = 0;
                this.Comment = Comment;
                IsBomNodeType = false;
                DisplayName = Name;
            }

            public SqlTableField(string Name, SqlDbType DbType, bool CanBeNull,
                                        int Size, int Decimals, string Comment)
            {
                this.Name = Name;
                this.DbType = DbType;
                this.CanBeNull = CanBeNull;
                this.Size = Size;
                this.Decimals = Decimals;
                this.Comment = Comment;
                IsBomNodeType = false;
                DisplayName = Name;
            }

            public string Name { get; }

            public string DisplayName { get; set; }

            public string TableName { get; set; }

            /// <summary>
            /// The Variant initializer is always overwritten, because every constructor assigns
            /// DbType.
            /// </summary>
            public SqlDbType DbType { get; } = SqlDbType.Variant;

            public bool CanBeNull { get; set; }

            public int Size { get; set; }

            public int Decimals { get; set; }

            public string Comment { get; set; }

            public object Mapping { get; set; }
            public object Mapping2 { get; set; }

            public object Tag { get; set; }
            public object Tag2 { get; set; }

            public object MapVal { get; set; }
            public object MapVal2 { get; set; }

            public object Value { get; set; }

            public bool IsBomNodeType { get; set; }

            /// <summary>
            /// Returns only the column name, so a list or combo box bound to these objects shows
            /// the raw name rather than DisplayName.
            /// </summary>
            public override string ToString()
            {
                return Name;
            }
        }

        

        /// <summary>
        /// Wraps the throwing overload: it returns false and puts the full exception text in
        /// sErrMsg instead of throwing, logs the error to the temp folder, and always closes the
        /// connection afterwards, even one that the caller passed in already open.
        /// </summary>
        public static bool GetDataTable(IDbConnection iDbCnn, string selectQuery
            , out DataTable mTable, out string sErrMsg)
        {
            bool bOK = true;
            sErrMsg = string.Empty;
            mTable = null;

            try
            {
                // Opening here means the adapter's Fill finds an open connection and leaves it
                // open, so the finally block is what closes it.
                if (iDbCnn.State != ConnectionState.Open)
                {
                    iDbCnn.Open();
                }
                mTable = GetDataTable(iDbCnn, selectQuery);
            }
            catch (Exception ex)
            {
                sErrMsg = ex.ToString();
                Logger.WriteLog(Filer.eFileLocation.TempFolder, Logger.eLogLevel.Error, "GetDataTable()", ex);
                bOK = false;
            }
            finally
            {
                // Close errors are swallowed so that a close failure cannot hide the real result
                // or replace the error message.
                try
                {
                    iDbCnn.Close();
                }
                catch { }
            }
            return bOK;
        }

        /// <summary>
        /// Only SqlConnection is supported; any other IDbConnection implementation throws before a
        /// query runs.
        /// </summary>
        public static DataTable GetDataTable(IDbConnection iDbCnn, string selectQuery)
        {
            IDbDataAdapter iDbDataAdapter = null;

            if (iDbCnn is SqlConnection)
            {
                iDbDataAdapter = new SqlDataAdapter(selectQuery, iDbCnn as SqlConnection);
            }
            else
            {
                throw new Exception("Unsupported SQL driver data adapter request for: " + iDbCnn.GetType().FullName);
            }
            return GetDataTable(iDbDataAdapter);

        }

        /// <summary>
        /// Fills a fresh DataSet and returns only its first table; extra result sets from a batch
        /// are discarded, and a query that yields no result set makes Tables[0] throw.
        /// </summary>
        public static DataTable GetDataTable(IDbDataAdapter iDbDataAdapter)
        {
            var mdSet = new DataSet();
            iDbDataAdapter.Fill(mdSet);
            return mdSet.Tables[0];
        }


        ///<summary>
        ///naplni v param predan combo hodnotami na prislusne sql. naplni take ten pozadat
        ///sql je omezena pouze na select s 1 sloupcem (string)
        ///</summary>
        public static bool PopulateCombobox(ref ComboBox comboBox, IDbConnection idbConnection, string selectQry, string preselectedValue, bool addPreselectedValueToListIfMissing, out string errMsg)
        {
            errMsg = string.Empty;

            bool bOK = true;
            bool bPreselectedValueFound = false;
            // The combo is cleared before the query runs, so on failure it stays empty or only
            // partly filled.
            comboBox.Items.Clear();

            IDataReader sqlDataReader = null;
            try
            {
                if (idbConnection.State != ConnectionState.Open)
                {
                    idbConnection.Open();
                }

                IDbCommand icom = idbConnection.CreateCommand();

                icom.CommandText = selectQry;
                sqlDataReader = icom.ExecuteReader();

                // Only column 0 of each row is read, converted with ToString, so a DBNull value
                // becomes an empty string.
                while (sqlDataReader.Read())
                {
                    comboBox.Items.Add(sqlDataReader[0].ToString());
                    // When several rows match preselectedValue, the last match wins, because
                    // SelectedIndex is reset at each one.
                    if (sqlDataReader[0].ToString() == preselectedValue)
                    {
                        comboBox.SelectedIndex = comboBox.Items.Count - 1;
                        bPreselectedValueFound = true;
                    }
                }
                // Example: rows A and B with preselected C and add-if-missing true give items C,
                // A, B with C selected; with the flag false, A is selected instead.
                if (!bPreselectedValueFound)
                {
                    if (addPreselectedValueToListIfMissing)
                    {
                        comboBox.Items.Insert(0, preselectedValue);
                    }
                    // With no rows and the flag false, selecting index 0 throws on an empty list,
                    // and that exception ends in errMsg with a false result.
                    comboBox.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {

                errMsg += ex.ToString();
                bOK = false;
            }
            finally
            {
                // Only the reader is closed here; the connection opened above is left in whatever
                // state the reader leaves it.
                if (sqlDataReader != null && !sqlDataReader.IsClosed)
                {
                    sqlDataReader.Close();
                }

            }
            return bOK;
        }

        /// <summary>
        /// Reads Server and Database from the [SQL] section of the INI file, defaulting to empty,
        /// then defers to the overload that takes explicit names.
        /// </summary>
        public static bool SqlConnect(Form parentForm, ref IDbConnection con
                    , string sIniFfn, bool allowToEnterServerNameAndDatabaseDuringLogin
                    , bool loginValidOnlyForOneDay, out string errMsg
                    , string driverDescr = "")
        {
            string sServer = IniFile.ReadIniValue(sIniFfn, "SQL", "Server", string.Empty);
            string sDatabase = IniFile.ReadIniValue(sIniFfn, "SQL", "Database", string.Empty);

            return SqlConnect(parentForm, ref con, sServer, sDatabase, allowToEnterServerNameAndDatabaseDuringLogin
            , loginValidOnlyForOneDay, out errMsg, driverDescr);
        }

        /// <summary>
        /// Makes up to three attempts. Each attempt shows the login dialog only when the user name
        /// or password is empty, builds a connection string, and opens it behind a small status
        /// window. On success it stores the user, password and today's date in the registry. An
        /// already open connection returns true at once.
        /// </summary>
        public static bool SqlConnect(Form parentForm, ref IDbConnection con
                                        , string server, string database
                                        , bool allowToEnterServerNameAndDatabaseDuringLogin
                                        , bool loginValidOnlyForOneDay
                                        , out string errMsg, string driverDescr = "")
        {

            bool bOK = false;
            errMsg = string.Empty;

            if (con != null && con.State == ConnectionState.Open)
            {
                return true;
            }

            string sActualDate = DateTime.Now.ToString("yyyy_MM_dd");
            // The stored user defaults to the current login name, put through the same encoding
            // that RedoPwd reverses; the password is read through UnprotectPwd, which also accepts
            // the older encoded form.
            string sUser = RedoPwd(Registry.GetUserSetting("SQLConnect", "User", MakePwd(Gadgets.GetUserLoginName(false))));
            // MakePwd of an empty string is itself empty, so the comparisons with
            // MakePwd(string.Empty) below simply test for an empty password.
            string sPwd = UnprotectPwd(Registry.GetUserSetting("SQLConnect", "Password", MakePwd(string.Empty)));

            // When the last stored access is not today, the stored date is cleared and the
            // password emptied, which forces the dialog on the first attempt.
            if (loginValidOnlyForOneDay)
            {
                string sLastAccessDate = RedoPwd(Registry.GetUserSetting("SQLConnect", "LastAccess", string.Empty));
                if (!sActualDate.Equals(sLastAccessDate))
                {
                    Registry.SetUserSetting("SQLConnect", "LastAccess", string.Empty);
                    sPwd = MakePwd(string.Empty);
                }
            }

            // The attempt counter is checked at the top, so after three failed opens the fourth
            // pass sets the give-up message and leaves with false.
            for (int iMaxLogin = 1; ; iMaxLogin++)
            {
                if (iMaxLogin > 3)
                {
                    errMsg = "Připojení do databáze se nezdařilo ani po 3. pokusech !";
                    break;
                }

                // On later attempts the dialog shows the server, database and user from the
                // previous attempt, because those variables were overwritten by the dialog's
                // values.
                if (sUser.Length == 0 || sPwd.Equals(MakePwd(string.Empty)))
                {
                    SqlLoginForm loginForm = new SqlLoginForm("Přihlášení do [SQL Server]", allowToEnterServerNameAndDatabaseDuringLogin);

                    loginForm.m_tb_server.Text = server;
                    loginForm.m_tb_database.Text = database;
                    loginForm.m_tb_user.Text = sUser;

                    loginForm.ShowDialog(parentForm);
                    if (loginForm.DialogResult != DialogResult.OK)
                    {
                        errMsg = "připojení přerušeno uživatelem";
                        break;
                    }
                    server = loginForm.m_tb_server.Text;
                    database = loginForm.m_tb_database.Text;
                    sUser = loginForm.m_tb_user.Text;
                    sPwd = loginForm.m_tb_pass.Text;
                    loginForm.Dispose();
                }

                // Parts are joined by a newline plus a semicolon and end with encryption settings
                // and the optional driverDescr; an empty driverDescr leaves a trailing semicolon
                // with nothing after it.
                string connectionURI = string.Format("Data Source={0}" + Environment.NewLine + ";" + "Database={1}"
                    + Environment.NewLine + ";" + "User ID={2}" + Environment.NewLine + ";" + "Password={3}" + Environment.NewLine + ";" + "{4};{5}",
                    server, database, sUser, sPwd, "Encrypt=True;TrustServerCertificate=False"
                    , driverDescr);

                // A borderless, centred form sized to its label serves as a wait notice while Open
                // blocks the UI thread.
                Form stateDisplay = new Form();
                stateDisplay.ControlBox = false;
                stateDisplay.FormBorderStyle = FormBorderStyle.None;
                stateDisplay.StartPosition = FormStartPosition.CenterScreen;
                Label lb_text = new Label();
                lb_text.AutoSize = true;
                lb_text.Text = "Prosím chvilku strpení, probíhá připojování do SQL serveru.";
                stateDisplay.Controls.Add(lb_text);
                lb_text.Location = new System.Drawing.Point(0, 0);
                stateDisplay.Size = new System.Drawing.Size(lb_text.Size.Width, lb_text.Height);

                try
                {
                    // A new SqlConnection is built only when con is null, so a closed connection
                    // passed in is opened with its own connection string, not the one built above,
                    // until a SQL failure sets con to null.
                    if (con == null)
                    {
                        con = new SqlConnection(connectionURI);
                    }

                    stateDisplay.Show();

                    // Lets the message loop paint the wait form before the blocking Open call.
                    Application.DoEvents();

                    con.Open();
                    bOK = true;

                    // The user and date are stored in the MakePwd encoding, while the password
                    // goes through ProtectPwd.
                    Registry.SetUserSetting("SQLConnect", "User", MakePwd(sUser));
                    Registry.SetUserSetting("SQLConnect", "Password", ProtectPwd(sPwd));
                    Registry.SetUserSetting("SQLConnect", "LastAccess", MakePwd(sActualDate));
                    break; // vystup z foru
                }
                catch (Exception ex)
                {
                    // A SqlException, such as a bad login, shows the server, database and user and
                    // allows another attempt; any other exception ends the loop at once.
                    if (ex.GetType().Name == "SqlException")
                    {
                        string txt4user = string.Format("\r\n Připojovací řetězec:\r\nserverName={0}\r\nDatabase={1}\r\nUser={2}",
                            server, database, sUser);
                        MessageBox.Show(((SqlException)ex).Message + txt4user, "Připojení do databáze se nezdařilo !");
                    }
                    else
                    {
                        MessageBox.Show(ex.Message, "Connection to Database failed");
                        //vystup z forku nelze jej volat dalsi rekonektovani !
                        break;
                    }
                    // Dropping the connection makes the next attempt build a new one from the
                    // credentials entered then.
                    con = null;
                }
                finally
                {
                    stateDisplay.Close();
                    stateDisplay.Dispose();
                }
                // Emptying the password makes the next pass show the login dialog again.
                sPwd = MakePwd(string.Empty); // reset pwd to new attemp
            }
            return bOK;
        }

        /// <summary>
        /// Encrypts with Windows DPAPI in CurrentUser scope, so only the same Windows account can
        /// decrypt it, and stores the bytes as Base64 text for the registry; an empty or null input
        /// stays empty.
        /// </summary>
        private static string ProtectPwd(string s)
        {
            if (string.IsNullOrEmpty(s))
            {
                return string.Empty;
            }
            byte[] data = ProtectedData.Protect(Encoding.UTF8.GetBytes(s), null, DataProtectionScope.CurrentUser);
            return Convert.ToBase64String(data);
        }

        /// <summary>
        /// Reverses ProtectPwd. A value that is not valid Base64, or that DPAPI cannot decrypt, is
        /// treated as the older MakePwd-encoded form and decoded with RedoPwd instead.
        /// </summary>
        private static string UnprotectPwd(string s)
        {
            if (string.IsNullOrEmpty(s))
            {
                return string.Empty;
            }
            try
            {
                byte[] data = ProtectedData.Unprotect(Convert.FromBase64String(s), null, DataProtectionScope.CurrentUser);
                return Encoding.UTF8.GetString(data);
            }
            catch (FormatException)
            {
                return RedoPwd(s);
            }
            catch (CryptographicException)
            {
                return RedoPwd(s);
            }
        }

        //password encode/decode, no comment
        internal static string MakePwd(string s)
        {
            // Each character's code plus one is formatted as four digits; the first three of them
            // are reversed and prepended, so characters appear in reverse order as three-digit
            // groups. Any exception yields the part built so far.
            string result = string.Empty;
            try
            {
                if (s == null || s.Length == 0)
                {
                    return result;
                }

                foreach (char ch in s.ToCharArray())
                {
                    string znak = string.Format("{0:0000}", ch + 1);
                    result = znak.Substring(2, 1) + znak.Substring(1, 1) + znak.Substring(0, 1) + result;
                }
            }
            catch { }
            return result;
        }
        /// <summary>
        /// Reads three-digit groups from the end of the string backwards, reverses each group's
        /// digits, subtracts one, and appends the resulting character; a length that is not a
        /// multiple of three leaves the leading leftover digits unread.
        /// </summary>
        internal static string RedoPwd(string s)
        {
            string result = string.Empty;
            try
            {
                if (s == null || s.Length == 0)
                {
                    return result;
                }

                // Any non-numeric group makes Convert throw, and the catch returns what has been
                // decoded so far.
                for (int i = s.Length - 3; i > -1; i = i - 3)
                {
                    string znak = s.Substring(i + 2, 1) + s.Substring(i + 1, 1) + s.Substring(i, 1);
                    result += (char)(Convert.ToInt32(znak) - 1);
                }
            }
            catch { }
            return result;
        }



        /// <summary>
        /// Chooses the literal form from the runtime type name of the value, lower-cased, so both
        /// string and a type named AnsiString take the text branch; a null reference and DBNull
        /// both give the bare word null.
        /// </summary>
        public static string GetStringValueForDatabaseInsert(object dataFieldValue, bool setUnicodeNprefix, DbType dbType)
        {
            string retVal = string.Empty;
            // The N prefix marks a SQL Server Unicode literal; the MySql branch ignores it.
            string unicodeStringPrefix = (setUnicodeNprefix == true) ? "N" : string.Empty;

            if (dataFieldValue == null)
            {
                return "null";
            }

            switch (dataFieldValue.GetType().Name.ToLower())
            {
                case "dbnull":
                    retVal = "null";
                    break;

                case "string":
                case "ansistring":

                    if (dbType == DbType.MsSql)
                    {
                        // Single quotes are doubled, and the text &apos; becomes a char(39)
                        // concatenation. Example: a&apos;b becomes N'a' + char(39) + N'b', and
                        // O'Neil becomes N'O''Neil'.
                        retVal = unicodeStringPrefix + '\'' + dataFieldValue.ToString().Replace("'", "''").Replace("&apos;", "' + char(39) + " + unicodeStringPrefix + '\'') + '\'';
                    }
                    if (dbType == DbType.MySql)
                    {
                        // Backslashes are doubled first, so the escapes added next are not doubled
                        // again. Example: say "hi" becomes "say \"hi\"", and &apos; becomes \'.
                        retVal = string.Format("\"{0}\"", dataFieldValue.ToString().Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("&apos;", "\\\'"));
                    }

                    break;

                case "boolean":

                    // Booleans become 1 or 0, which SQL Server bit columns accept.
                    retVal = ((bool)dataFieldValue) ? "1" : "0";
                    break;

                case "datetime":

                    DateTime date = (DateTime)dataFieldValue;
                    // Dates are clamped into SQL Server's datetime range before formatting, and
                    // milliseconds are dropped by the format string.
                    DateTime sqlDbMinDate = new DateTime(1753, 1, 1);
                    DateTime sqlDbMaxDate = new DateTime(9999, 12, 31);

                    if (date < sqlDbMinDate)
                    {
                        date = sqlDbMinDate;
                    }
                    else if (date > sqlDbMaxDate)
                    {
                        date = sqlDbMaxDate;
                    }

                    // Any DbType other than MySql takes the SQL Server convert form.
                    if (dbType == DbType.MySql)
                    {
                        retVal = string.Format("TIMESTAMP('{0:yyyy-MM-dd HH:mm:ss}')", date);
                    }
                    else
                    {
                        retVal = string.Format("convert(datetime,'{0:yyyy-MM-dd HH:mm:ss}')", date);
                    }

                    break;

                default:
                    // Numbers and all other types use ToString with every comma turned into a dot.
                    // Example: a decimal shown as 3,5 under a comma-decimal culture becomes 3.5; a
                    // value whose text has thousands separators or other commas has those changed
                    // too.
                    retVal = dataFieldValue.ToString().Replace(",", ".");
                    break;
            }

            return retVal;
        }

        /// <summary>
        /// method is used to transcript C# types to string suitable for SQL
        /// </summary>
        public static string GetStringValueForDatabaseInsert(object dataFieldValue, bool setUnicodeNprefix = true)
        {
            // Defaults to SQL Server syntax with the N prefix on.
            return GetStringValueForDatabaseInsert(dataFieldValue, setUnicodeNprefix, DbType.MsSql);
        }

        /// <summary>
        /// insert method to SQL
        /// </summary>
        /// <returns>zda to vsechno probehlo ok</returns>
        public static bool InsertData(IDbConnection con, DataTable dtData, string sqlTableName, out int writtenRecCount, out string errMsg)
        {
            bool bOK = true;
            errMsg = string.Empty;
            writtenRecCount = 0;

            try
            {
                if (con.State != ConnectionState.Open)
                {
                    con.Open();
                }

                // One command object is reused for all rows, and only its CommandText changes for
                // each row.
                IDbCommand idbCommand = con.CreateCommand();

                for (int r = 0; r < dtData.Rows.Count; r++)
                {
                    string fieldNames = string.Empty;
                    string fieldValues = string.Empty;
                    for (int c = 0; c < dtData.Columns.Count; c++)
                    {
                        // Columns whose names start with calc_ are left out of both the column
                        // list and the value list.
                        if (!dtData.Columns[c].ColumnName.StartsWith("calc_"))
                        {
                            fieldNames += (fieldNames.Length > 0 ? "," : string.Empty) + dtData.Columns[c].ColumnName;
                            fieldValues += (fieldValues.Length > 0 ? "," : string.Empty)
                                + GetStringValueForDatabaseInsert(dtData.Rows[r][c]);
                        }
                    }

                    // Column names and the table name are inserted as given, and values are
                    // already SQL literals from GetStringValueForDatabaseInsert in SQL Server
                    // form.
                    idbCommand.CommandText = string.Format("INSERT INTO {0} ({1}) VALUES ({2})", sqlTableName, fieldNames, fieldValues);
                    idbCommand.ExecuteNonQuery();

                    // On failure, writtenRecCount holds the number of rows inserted before the
                    // failing row; rows already inserted stay in the table, as no transaction is
                    // used.
                    writtenRecCount++;
                }
                idbCommand.Dispose();
            }
            catch (Exception ex)
            {
                Logger.WriteLog(Filer.eFileLocation.TempFolder, Logger.eLogLevel.Error, "method:InsertData", ex);
                errMsg = ex.Message;
                bOK = false;
            }
            finally
            {
                // The connection is closed whether or not it was open on entry.
                if (con != null && con.State != ConnectionState.Closed)
                {
                    con.Close();
                }
            }

            return bOK;
        }

        /// <summary>
        /// Asks SQL Server for a column's character length through COLUMNPROPERTY with both names
        /// passed as parameters; it returns 0 when the result is NULL, for example for an unknown
        /// table or column. Exceptions are not caught here.
        /// </summary>
        public static int GetDbFieldCharMaxLength(IDbConnection con, string tableName, string fieldName)
        {
            int result = 0;

            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }

            IDbCommand idbCommand = con.CreateCommand();
            // The column is aliased CMax so that the reader can fetch it by name.
            idbCommand.CommandText = "select " + "COLUMNPROPERTY(OBJECT_ID(@tableName),@fieldName,'CharMaxLen') AS CMax";
            IDbDataParameter tableNameParam = idbCommand.CreateParameter();
            tableNameParam.ParameterName = "@tableName";
            // A null name is sent as an empty string so that the parameter always carries a value.
            tableNameParam.Value = (object)tableName ?? string.Empty;
            idbCommand.Parameters.Add(tableNameParam);
            IDbDataParameter fieldNameParam = idbCommand.CreateParameter();
            fieldNameParam.ParameterName = "@fieldName";
            fieldNameParam.Value = (object)fieldName ?? string.Empty;
            idbCommand.Parameters.Add(fieldNameParam);

            using (IDataReader sqlDataReader = idbCommand.ExecuteReader())
            {
                // The query yields one row, so the loop stops after reading it.
                while (sqlDataReader.Read()) //je potreba pouze 1 radek po prvni precist a konec
                {
                    object o = sqlDataReader["CMax"];
                    if (o == null || o == DBNull.Value)
                    {
                        break;
                    }
                    result = Convert.ToInt32(o);
                    break;
                }
                sqlDataReader.Close();
            }
            con.Close();
            return result;
        }

        /// <summary>
        /// Needs a column named bomNodeType and colours the whole row by its integer value; empty
        /// or non-integer values leave the row unchanged.
        /// </summary>
        public static void UpdateDataGridViewRowsBackColor(DataGridView dataGridView)
        {
            for (int r = dataGridView.Rows.Count - 1; r >= 0; r--)
            {
                object vBomNodeType = dataGridView.Rows[r].Cells["bomNodeType"].Value;
                int bomNodeType = 0;
                if (vBomNodeType != null && int.TryParse(vBomNodeType.ToString(), out bomNodeType))
                {
                    var cColor = System.Drawing.Color.FromArgb(255, 192, 192);
                    // Example: value 1 gets the light yellow colour, values of 2 or more get the
                    // pinkish one, and 0 or negative values are not painted.
                    if (bomNodeType < 2)
                    {
                        cColor = System.Drawing.Color.FromArgb(255, 255, 192);
                    }

                    if (bomNodeType > 0)
                    {
                        for (int c = 0; c < dataGridView.Columns.Count; c++)
                        {
                            dataGridView.Rows[r].Cells[c].Style.BackColor = cColor;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills procParameters with the procedure's parameters keyed by name, or returns false
        /// with the error message; the connection is always closed at the end, even if it was open
        /// on entry.
        /// </summary>
        public static bool GetStoredProcedureParameters(SqlConnection conn, string storedProcedureName
                                                    , out System.Collections.Generic.Dictionary<string, SqlParameter> procParameters
                                                            , out string msg)
        {
            bool bOK = true;
            msg = null;
            procParameters = null;

            try
            {
                // Counts user-created stored procedures with exactly this name, so a system
                // procedure or a non-procedure object of that name reads as missing.
                SqlCommand cmdCheckProcExistence = new SqlCommand(
                "select count(*) from sys.objects where is_ms_shipped = 0 " +
                "and type_desc = \'SQL_STORED_PROCEDURE\' and ([name] = @procName)", conn);
                cmdCheckProcExistence.Parameters.AddWithValue("@procName", (object)storedProcedureName ?? string.Empty);

                if (conn.State == ConnectionState.Closed)
                {
                    conn.Open();
                }

                // A count of 0 throws, so the catch block returns false with the 'does not exist'
                // message.
                if ("0" == cmdCheckProcExistence.ExecuteScalar().ToString())
                {
                    throw new Exception(string.Format("Stored procedure:{0} does not exist.", storedProcedureName));
                }

                cmdCheckProcExistence.Dispose();
                cmdCheckProcExistence = new SqlCommand(storedProcedureName, conn);
                cmdCheckProcExistence.CommandType = CommandType.StoredProcedure;

                // DeriveParameters queries the server for the parameter list, including the return
                // value entry, and adds it to the command.
                SqlCommandBuilder.DeriveParameters(cmdCheckProcExistence);


                procParameters = new System.Collections.Generic.Dictionary<string, SqlParameter>();
                // Dictionary keys are the ParameterName values as returned, including the leading
                // @.
                foreach (var par in cmdCheckProcExistence.Parameters)
                {
                    procParameters.Add(((SqlParameter)par).ParameterName, ((SqlParameter)par));
                }

            }
            catch (Exception ex)
            {

                bOK = false;
                msg = ex.Message;
            }
            finally
            {
                try
                {
                    conn.Close();
                }
                catch { }
            }

            return bOK;
        }



        /// <remarks>closing executeResult closes the connection; output parameters in paramArray are filled once it is closed</remarks>
        /// <returns>pokud ok vraci true</returns>
        [Obsolete("not used/ready for testing")]
        public static bool StoredProcExecuteReader(SqlConnection cnn, string storedProcName, ref SqlParameter[] paramArray, out SqlDataReader executeResult, out string errMsg)
        {
            // Returns true with an open reader that owns the connection; on any failure the
            // connection is closed and the reader stays null.
            bool bIsOK = false;
            executeResult = null;
            errMsg = string.Empty;

            try
            {
                if (cnn.State != ConnectionState.Open)
                {
                    cnn.Open();
                }


                SqlCommand iCmd = cnn.CreateCommand();
                iCmd.CommandType = CommandType.StoredProcedure;
                iCmd.CommandText = storedProcName;

                // Clones are added because one SqlParameter object cannot belong to two parameter
                // collections, so the caller's instances stay free for reuse.
                foreach (var param in paramArray)
                {
                    iCmd.Parameters.Add((SqlParameter)((ICloneable)param).Clone());
                }

                executeResult = iCmd.ExecuteReader(CommandBehavior.CloseConnection);

                // Puts the command's own parameter objects back into paramArray, so output values
                // written to them become visible to the caller through the array.
                iCmd.Parameters.CopyTo(paramArray, 0);

                bIsOK = true;
            }
            catch (Exception ex)
            {

                errMsg = ex.Message;
                bIsOK = false;

            }
            finally
            {
                try
                {
                    // On success the connection must stay open for the returned reader; only the
                    // failure path closes it here.
                    if (!bIsOK)
                    {
                        cnn.Close();
                    }
                }
                catch { }
            }

            return bIsOK;
        }



        /// <summary>
        /// Returns a new SqlConnection that is not yet open; the other helpers in this class open
        /// it when they need it.
        /// </summary>
        public static IDbConnection GetIDbConnectionByConnectionString(string cnnString)
        {

            return (new SqlConnection(cnnString)) as IDbConnection;

        }

    }
}
