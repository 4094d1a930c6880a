namespace EVBERA.MfgCommon.Forms
{
    using System.Drawing;
    using System.IO;

    /// <summary>
    /// The library's images, embedded from Forms/Resources (blank placeholders). It sits in this
    /// namespace so that Graphics here is not System.Drawing.Graphics.
    /// </summary>
    internal static class Graphics
    {
        internal static Icon ixsato
        {
            get { return new Icon(Stream("ixsato.ico")); }
        }

        internal static Image ixsato152x152
        {
            get { return Image.FromStream(Stream("ixsato152x152.png")); }
        }

        private static Stream Stream(string name)
        {
            return typeof(Graphics).Assembly.GetManifestResourceStream("EVBERA.MfgCommon.Forms.Resources." + name);
        }
    }
}
