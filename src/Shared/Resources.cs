/*
 * Loads resources embedded in the executing assembly as text, as an XmlDocument or as a Bitmap.
 * The XML and Bitmap helpers put the default namespace and a dot in front of the file name, while
 * ResourceToString takes the full manifest name. A missing resource yields null rather than an
 * exception.
 */
using System.IO;
using System.Drawing;
using System.Xml;
using System.Windows.Forms;
using System.Reflection;

namespace Shared
{
  public class Resources
  {
		/// <summary>
		/// Prefix added to names passed to XML and Bitmap; for example "icon.png" becomes
		/// "GameDirectoryCreator.icon.png".
		/// </summary>
		static string DefaultNameSpaceName = "GameDirectoryCreator";

    #region stream to bitmap
    /// <summary>
    /// Returns null when no embedded resource has the given name. The bitmap reads from a copy
    /// of the resource stream, which stays open for the bitmap's lifetime.
    /// </summary>
    private static Bitmap GetBitmap(string PathAndFileName)
    {
      Bitmap image = null;
      Stream imageStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(PathAndFileName);
      if (imageStream != null)
      {
        MemoryStream memoryStream = new MemoryStream();
        imageStream.CopyTo(memoryStream);
        image = new Bitmap(memoryStream);
        imageStream.Close();
        imageStream.Dispose();
      }
      return image;
    }
    #endregion

    #region resource to string
    public static string ResourceToString(string pathandfilename)
    {
      string result = null;
      using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(pathandfilename))
      {
        if (stream != null)
        {
          stream.Seek(0, SeekOrigin.Begin);
          using (StreamReader reader = new StreamReader(stream))
          {
            // StreamReader detects the encoding from a byte order mark and otherwise reads UTF-8.
            result = reader.ReadToEnd();
          }
        }
      }
      return result;
    }
    #endregion

    #region get embedded xml file
    /// <summary>
    /// Returns null when the resource is not found; Load lets parse errors of malformed XML reach
    /// the caller.
    /// </summary>
    public static XmlDocument XML(string filename)
    {
      XmlDocument xmldoc = null;
      using (Stream filestream = Assembly.GetExecutingAssembly().GetManifestResourceStream(DefaultNameSpaceName + "." + filename))
      {
        if (filestream != null)
        {
          filestream.Seek(0, SeekOrigin.Begin);
          xmldoc = new XmlDocument();
          xmldoc.Load(filestream);
        }
      }
      return xmldoc;
    }
    #endregion

    #region get embedded image file
    /// <summary>
    /// Uses the same prefix rule as XML and returns null when the resource is absent.
    /// </summary>
    public static Bitmap Bitmap(string filename)
    {
      return GetBitmap(DefaultNameSpaceName + "." + filename);
    }
    #endregion

    public Resources()
    {
    }
  }
}
