using System;
using System.IO;
using System.IO.Compression;

namespace Xceed.Chart.Utilities.Compression
{
  /// <summary>
  /// Compressed streams.
  /// </summary>
  public sealed class Deflate
  {
    private Deflate()
    {
    }

    /// <summary>
    /// Returns a stream that gzip-compresses what is written to it into the given stream.
    /// Closing it closes the given stream.
    /// </summary>
    public static Stream GetGZipCompressStreamFromStream( Stream stream )
    {
      return new GZipStream( stream, CompressionMode.Compress );
    }
  }
}
