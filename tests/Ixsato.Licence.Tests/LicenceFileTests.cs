/*
 * Tests the licence settings kept in files. A TokenFile saves its token encrypted, and a second
 * TokenFile watching the same path reloads it. An ApiKeyFile reports defaults while its file is
 * absent and takes up the values once the file is written. Each test instance works in its own
 * temp folder, which Dispose removes; WaitForChange makes a change and blocks until the watcher
 * reports it before reading.
 */
using Ixsato.Licence.Common.Licence;
using Ixsato.Licence.Common.Utils;
using Ixsato.Licence.Database.Models;
using Ixsato.Licence.Services.Models;
using Xunit;

namespace Ixsato.Licence.Tests;

public class LicenceFileTests : IDisposable
{
    private readonly string _folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "ixsato-licence-" + Guid.NewGuid().ToString("N"))).FullName;

    public void Dispose()
    {
        // Resetting every file to Normal first keeps a read-only attribute set by the code under
        // test from making Directory.Delete fail.
        foreach (var file in Directory.GetFiles(_folder))
            File.SetAttributes(file, FileAttributes.Normal);
        Directory.Delete(_folder, true);
    }

    /// <summary>
    /// The handler is subscribed before the change so the event cannot be missed. The 10-second
    /// wait turns a silent watcher into a failed assertion instead of a hang.
    /// </summary>
    private static T WaitForChange<T>(Action<EventHandler> subscribe, Action change, Func<T> read)
    {
        using var changed = new ManualResetEventSlim();
        subscribe((_, _) => changed.Set());
        change();
        Assert.True(changed.Wait(TimeSpan.FromSeconds(10)), "the file watcher did not report the change");
        return read();
    }

    [Fact]
    public void TokenFileIsSavedEncryptedAndReloadedByAWatchingTokenFile()
    {
        var path = Path.Combine(_folder, "UserManager.json");
        var sharedLock = new object();
        var writer = new TokenFile(path, sharedLock);
        // Constructing a TokenFile creates its file when none exists, so the reader below watches
        // a file that is already there.
        Assert.True(File.Exists(path));
        var reader = new TokenFile(path, sharedLock);
        reader.StartFileWatcher();

        writer.TokenType = TokenType.WebToken;
        writer.TokenState = TokenState.Valid;
        writer.Token = new Token("user-1", "alice@mail.example", new DateTime(2030, 1, 2), true, new byte[] { 1, 2, 3 });

        // Only the writer's Save changes the file; the values must reach the reader through its
        // watcher.
        var token = WaitForChange(handler => reader.Changed += handler, writer.Save, () => reader.Token);

        Assert.Equal(("user-1", "alice@mail.example", new DateTime(2030, 1, 2)), (token.UserId, token.UserMail, token.ExpirationDate));
        Assert.Equal(new byte[] { 1, 2, 3 }, token.PrivateToken);
        Assert.Equal((TokenType.WebToken, TokenState.Valid), (reader.TokenType, reader.TokenState));
        // The user mail does not appear in the saved text, which shows the token is not stored in
        // plain form.
        Assert.DoesNotContain("alice", File.ReadAllText(path));
    }

    private static void WriteKey(string path, string name, string key)
    {
        using var stream = File.Create(path);
        // The key is written with the same SerializeExtension the application uses, so ApiKeyFile
        // can read it back.
        SerializeExtension.Serialize(stream, new ApiKey { Name = name, Key = key, AdminCreated = false });
    }

    [Fact]
    public void ApiKeyFileWithoutFileIsAdminCreatedUntilTheFileAppears()
    {
        var path = Path.Combine(_folder, "LicenceApiKey.json");
        var file = new ApiKeyFile(path, new object());
        // With no file, the name and key are null and AdminCreated is true.
        Assert.Equal((null, null, true), (file.Name, file.ApiKey, file.AdminCreated));

        WaitForChange(handler => file.Changed += handler, () => WriteKey(path, "office", "key-1"), () => file.ApiKey);
        // Once the file appears, its values replace the defaults, including AdminCreated false.
        Assert.Equal(("office", "key-1", false), (file.Name, file.ApiKey, file.AdminCreated));
    }
}
