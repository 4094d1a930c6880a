/*
 * These tests exercise the shared helpers: string-to-value conversion, reading an XML
 * configuration file, the daily file log, per-user settings, database helpers and the binding of
 * CAD properties to form controls. The logger and query tests redirect the current directory or
 * the TEMP variable to a new empty folder first, so the files they then read back can only have
 * been written by the call under test.
 */
using System.Data.Odbc;
using System.Diagnostics;
using System.Reflection;
using Xunit;

namespace EVBERA.MfgCommon.Tests;

public class ConversionsTests
{
    [Fact]
    public void ValuesAreReadFromTheirLeadingPart()
    {
        // ToBool trims its input, so " ano " counts as true, while "yes" and a negative number
        // both give false.
        Assert.True(Conversions.ToBool(" ano "));
        Assert.False(Conversions.ToBool("yes"));
        Assert.False(Conversions.ToBool("-3"));
        // Conversions read the leading number and ignore what follows it: "12abc" gives 12 and
        // "-7x" gives -7.
        Assert.Equal(12L, Conversions.ToLong("12abc"));
        Assert.Equal(-7L, Conversions.ToLong("-7x"));
        // A comma is read as a decimal point, and reading stops at a second separator, so "1.2.3"
        // gives 1.2; "-.5" shows that no digit is needed before the point.
        Assert.Equal(1.5, Conversions.ToDouble("1,5kg"));
        Assert.Equal(1.2, Conversions.ToDouble("1.2.3"));
        Assert.Equal(-0.5, Conversions.ToDouble("-.5"));
        // With two significant figures, 0.012345 keeps its digits 1 and 2 and gives 0.012, and
        // -12345 keeps 1 and 2 and becomes -12000; the last argument is the precision the
        // comparison allows.
        Assert.Equal(0.012, Conversions.RoundToSignificantFigures(0.012345, 2), 10);
        Assert.Equal(-12000, Conversions.RoundToSignificantFigures(-12345, 2), 6);
    }

    [Fact]
    public void ToIntOutsideTheIntRangeThrows()
    {
        // ToInt does not clamp: eleven digits exceed Int32, so it throws OverflowException.
        Assert.Throws<OverflowException>(() => Conversions.ToInt("99999999999"));
    }
}

public class CfgFileTests
{
    [Fact]
    public void ValuesAreFoundBySectionAndKeyInAnyCase()
    {
        string ffn = Path.GetTempFileName();
        File.WriteAllText(ffn, "<configuration><Sql><Server>srv1</Server><Server>srv2</Server></Sql><Empty/></configuration>");
        var cfg = new CfgFile(ffn);
        // Section and key match in any case, and of two Server entries the first one wins; a
        // missing key and an empty section both give the default.
        Assert.Equal("srv1", cfg.GetValueBySectionAndKey("SQL", "server", "-"));
        Assert.Equal("-", cfg.GetValueBySectionAndKey("Sql", "Database", "-"));
        Assert.Equal("-", cfg.GetValueBySectionAndKey("Empty", "x", "-"));
        File.Delete(ffn);
    }

    [Fact]
    public void AMissingFileGivesTheDefault()
    {
        Assert.Equal("d", new CfgFile("/nonexistent/cfg.xml").GetValueBySectionAndKey("Sql", "Server", "d"));
    }
}

public class FileLoggerTests
{
    [Fact]
    public void MessagesAtOrAboveTheLevelAreAppendedToTheDailyLog()
    {
        string cwd = Environment.CurrentDirectory;
        // Environment.CurrentDirectory is process-wide, so it is pointed at a new folder here and
        // restored in finally for the tests that follow.
        Environment.CurrentDirectory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
        try
        {
            var logger = new FileLogger(typeof(FileLogger).Assembly);
            logger.Log("kept", TraceLevel.Warning);
            // A Warning message is written and an Info message is not, so the logger's level lies
            // between these two.
            logger.Log("dropped", TraceLevel.Info);
            logger.Log(MethodBase.GetCurrentMethod(), new Exception("boom"), "stage");
            string log = File.ReadAllText(logger.FullFileName);
            Assert.EndsWith($"EVBERA_MfgCommon{Path.DirectorySeparatorChar}EVBERA.MfgCommon_{DateTime.Now:yyyy_MM_dd}.txt", logger.FullFileName);
            Assert.Contains("Warning\tkept", log);
            Assert.DoesNotContain("dropped", log);
            // An exception entry puts the calling method's name and the stage after the level,
            // with the exception message on the next line.
            Assert.Contains("Error\tMessagesAtOrAboveTheLevelAreAppendedToTheDailyLog:stage\r\nboom", log);
        }
        finally
        {
            Environment.CurrentDirectory = cwd;
        }
    }

    [Fact]
    public void ALogFileThatCannotBeWrittenDoesNotDisturbTheCaller()
    {
        string cwd = Environment.CurrentDirectory;
        Environment.CurrentDirectory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
        try
        {
            var logger = new FileLogger(typeof(FileLogger).Assembly);
            // A folder in place of the log file makes the write fail; Log must still return its
            // message instead of throwing.
            Directory.CreateDirectory(logger.FullFileName);   // a folder where the log file belongs
            Assert.Equal("kept", logger.Log("kept", TraceLevel.Warning));
        }
        finally
        {
            Environment.CurrentDirectory = cwd;
        }
    }
}

public class RegistryTests
{
    private readonly string section = "Tests";

    [Fact]
    public void SettingsAreWrittenReadAndDeleted()
    {
        Registry.SetUserSetting(section, "User", "jan");
        Registry.SetUserSetting(section, "Pass", "x");
        Assert.Equal("jan", Registry.GetUserSetting(section, "User", "-"));
        Registry.DeleteUserSetting(section, "User");
        Assert.Equal("-", Registry.GetUserSetting(section, "User", "-"));
        Registry.DeleteTree(section);
        Assert.Equal("-", Registry.GetUserSetting(section, "Pass", "-"));
    }

    [Fact]
    public void AbsentSettingsGiveTheDefaultAndDeleteQuietly()
    {
        Assert.Equal("d", Registry.GetUserSetting(section, "None", "d"));
        Registry.DeleteUserSetting(section, "None");
        Registry.DeleteTree(section + "x");
        // A null section, an empty one and "Common" address the same settings: the value is
        // written with null, read back with "" and deleted with "Common".
        Registry.SetUserSetting(null, "K", "common");
        Assert.Equal("common", Registry.GetUserSetting("", "K", "-"));
        Registry.DeleteUserSetting("Common", "K");
    }
}

public class DbDataTests
{
    [Fact]
    public void AFailedQueryReturnsFalseAndIsLoggedInTheTempFolder()
    {
        string temp = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
        Environment.SetEnvironmentVariable("TEMP", temp);
        // A new OdbcConnection has no connection string, so the query cannot run; it gives false,
        // a null table and a non-empty error.
        Assert.False(DbData.GetDataTable(new OdbcConnection(), "SELECT 1", out var table, out string err));
        Assert.Null(table);
        Assert.NotEmpty(err);
        // Single also checks that the failure produced exactly one file in the new TEMP folder.
        string log = File.ReadAllText(Directory.GetFiles(temp).Single());
        Assert.Contains("Error\tGetDataTable()", log);
    }

    [Fact]
    public void AMySqlStringKeepsItsBackslashesInsideTheLiteral()
    {
        // For MySql the value is put in double quotes and each backslash is doubled, so C:\Temp\
        // becomes "C:\\Temp\\".
        Assert.Equal("\"C:\\\\Temp\\\\\"", DbData.GetStringValueForDatabaseInsert(@"C:\Temp\", true, DbData.DbType.MySql));
    }

    [Fact]
    public void AMySqlDateTimeKeepsItsTime()
    {
        Assert.Equal("TIMESTAMP('2024-05-06 07:08:09')", DbData.GetStringValueForDatabaseInsert(new DateTime(2024, 5, 6, 7, 8, 9), true, DbData.DbType.MySql));
    }

    [Fact]
    public void ABinaryColumnIsAnImage()
    {
        Assert.Equal(DbData.PropertyDataType.Image, DbData.GetPropertyDataTypeBySqlDbType(System.Data.SqlDbType.VarBinary));
    }
}

public class CadDataTests
{
    [Fact]
    public void AnEntryWithoutAFormControlIsPassedOver()
    {
        var box = new System.Windows.Forms.TextBox();
        CadData[] data =
        {
            new CadData(box, "", "Description") { CadPropValue = "Bracket" },
            new CadData(null, "", "Material", "Parts", "Material", true) { CadPropValue = "Steel" },
        };

        // The second entry has no control; the write must skip it and still succeed, and err is
        // shown as the failure message if it does not.
        Assert.True(CadData.WriteCadDataValuesToFormControls(ref data, out string err), err);
        Assert.Equal("Bracket", box.Text);
        box.Text = "Bracket 2";
        Assert.True(CadData.WriteFormControlsValuesToCadData(ref data, out err), err);
        // Text edited in the box comes back as the entry's FinalPropValue, not its CadPropValue.
        Assert.Equal("Bracket 2", data[0].FinalPropValue);
    }
}
