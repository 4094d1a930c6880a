using System.IO;
using System.Xml.Serialization;
using System.Runtime.CompilerServices;

namespace Ixsato.Licence.Common.Utils;

/// <summary>
/// Extension methods for serialization with <see cref="XmlSerializer"/>.
/// </summary>
public static class SerializeExtension
{
    /// <summary>
    /// Deserialize a stream into an object.
    /// </summary>
    /// <typeparam name="T">Return type.</typeparam>
    /// <param name="stream">The stream object.</param>
    /// <returns>An object of type T.</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static T Deserialize<T>(Stream stream) 
    {
        // Rewinds first, so the stream must be seekable and is read from its start.
        stream.Position = 0;
        XmlSerializer serializer = new XmlSerializer(typeof(T));
        T rslt = (T)serializer.Deserialize(stream);
        return rslt;
    }

    /// <summary>
    /// Converts a stream into a string.
    /// </summary>
    /// <param name="stream">The input stream.</param>
    /// <returns>A converted string.</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string ConvertStreamToString(Stream stream)
    {
        stream.Position= 0;
        // Disposing the reader also closes the passed stream.
        using (StreamReader reader = new StreamReader(stream))
        {
            string text = reader.ReadToEnd();
            return text;
        }
    }

    /// <summary>
    /// Serialize an object into a stream.
    /// </summary>
    /// <typeparam name="T">Input object type</typeparam>
    /// <param name="stream">The target stream.</param>
    /// <param name="rootclass">The target object.</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Serialize<T>(Stream stream, T rootclass)
    {
        // Writes at the current position without rewinding, so the caller positions the stream
        // beforehand.
        XmlSerializer serializer = new XmlSerializer(typeof(T));
        serializer.Serialize(stream, rootclass);
    }
}
