using System;
using System.IO;
using System.IO.Packaging;
using System.Collections.Generic;

namespace Lormevik.Generation.Common
{
  /// <summary>
  /// Static helpers that build and read zip packages entirely in memory through
  /// System.IO.Packaging.
  /// </summary>
  public class Packaging
  {
    /// <summary>
    /// Creates a new zip file in memory
    /// </summary>
    /// <returns>Bytes of the zip file</returns>
    public static byte[] CreateZipFile ()
    {
      MemoryStream memStream = new MemoryStream();
      // Opening an empty stream with OpenOrCreate creates a new package on it.
      Package pkg = Package.Open(memStream, FileMode.OpenOrCreate);
      pkg.Close();
      return memStream.ToArray();
    }

    /// <summary>
    /// Adds the passed file to the passed zip file
    /// </summary>
    /// <param name="zipFile">File to add to</param>
    /// <param name="fileToAdd">Raw data representing the file</param>
    /// <param name="fileName">Name of the file that is being added</param>
    /// <returns>Raw data of the zip file after file was added</returns>
    public static byte[] AddFileToZip (byte[] zipFile, byte[] fileToAdd,  string fileName)
    {
      // The stream is created with a capacity rather than wrapping the array, so it stays
      // expandable and can grow when a part is added.
      using (MemoryStream zippedStream = new MemoryStream(zipFile.Length))
      {
        zippedStream.Write(zipFile, 0, zipFile.Length); 
        using (Package zip = System.IO.Packaging.Package.Open(zippedStream, FileMode.OpenOrCreate))
        {
          // Part URIs cannot contain spaces, so they are escaped. For example, "My File.docx"
          // becomes the part "/My%20File.docx". CreatePart throws if a part with that URI already
          // exists.
          string filePartName = "/" + fileName.Replace(" ", "%20");
          Uri partUri = PackUriHelper.CreatePartUri(new Uri(filePartName, UriKind.Relative));
          PackagePart part = zip.CreatePart(partUri, "application/ms-word", CompressionOption.Normal);
          part.GetStream().Write(fileToAdd, 0, fileToAdd.Length);
          // Closing the package writes the parts and the package structure to the stream, so this
          // must happen before the stream is copied to an array.
          zip.Close();
        }
        return zippedStream.ToArray();
      }
    }

    /// <summary>
    /// This method extracts the files inside the zip file
    /// </summary>
    /// <param name="zipFile">Raw data of the zip file</param>
    /// <returns>List of bytes for files extracted from the zip file</returns>
    public static List<byte[]> GetFilesInZip (byte[] zipFile)
    {
      MemoryStream zippedStream = new MemoryStream(zipFile.Length);
      zippedStream.Write(zipFile, 0, zipFile.Length);

      return GetFilesInZip(zippedStream);
    }

    /// <summary>
    /// This method extracts the files inside the zip file
    /// </summary>
    /// <param name="zipFileStream">Stream of the zip file</param>
    /// <returns>List of bytes for files extracted from the zip file</returns>
    public static List<byte[]> GetFilesInZip (Stream zipFileStream)
    {
      List<byte[]> fileList = new List<byte[]>();

      // The package is opened read-only, so the source stream is not changed. Only part contents
      // are returned, not their names, in the order GetParts enumerates them.
      using (Package zip = Package.Open(zipFileStream, FileMode.Open, FileAccess.Read))
      {
        PackagePartCollection parts = zip.GetParts();

        foreach (PackagePart part in parts)
        {
          Stream stream = part.GetStream();
          byte[] contents = GetBytes(stream);
          fileList.Add(contents);
        }
      }

      return fileList;
    }

    /// <summary>
    /// Gets the raw data of the stream
    /// </summary>
    /// <param name="input">Stream to convert</param>
    /// <returns>Raw data</returns>
    public static byte[] GetBytes(Stream input) 
    {
      // The buffer is sized from input.Length, so the stream must support Length. The read loop
      // still copies everything, however the data arrives in chunks.
      byte[] buffer = new byte[input.Length];

      using (MemoryStream ms = new MemoryStream())
      {
        int read;
        while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
          ms.Write(buffer, 0, read);

        return ms.ToArray();
      }
    }
  }
}
