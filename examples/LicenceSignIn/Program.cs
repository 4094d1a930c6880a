// Signs in to the licence service at the address of IXSATO_LICENCE_SERVICE and prints the answer.
// Usage: LicenceSignIn <user name> <password>
using System;
using Ixsato.Licence.ClientServices.REST;
using Ixsato.Licence.Services.Exceptions;
using Ixsato.Licence.Services.Models;

internal static class Program
{
    private static int Main(string[] args)
    {
        // Any argument count other than two prints the usage and exits with code 2.
        if (args.Length != 2)
        {
            Console.Error.WriteLine("Usage: LicenceSignIn <user name> <password>");
            return 2;
        }

        // The host comes from the client library's API configuration.
        Console.WriteLine($"Signing in as {args[0]} at {ApiConfiguration.Options.Hostname}");
        try
        {
            // Blocks on the asynchronous login, because Main is synchronous.
            Token token = new AuthenticationClient().LoginAsync(new Authenticate { UserName = args[0], Password = args[1] }).GetAwaiter().GetResult();
            Console.WriteLine($"Signed in; token valid until {token.ExpirationDate}");
            return 0;
        }
        catch (ApiException refusal)
        {
            // Only an ApiException is caught and turned into exit code 1; any other exception ends
            // the program unhandled.
            Console.WriteLine($"Refused: {refusal.GetType().Name} ({(int) refusal.StatusCode} {refusal.StatusCode}, {refusal.ExceptionType}): {refusal.Message}");
            return 1;
        }
    }
}
