using System;
using System.IO;
using ICSharpCode.SharpZipLib.Core;

namespace ICSharpCode.SharpZipLib.BZip2 {
	/// <summary>
	/// A helper class for BZip2 streams
	/// </summary>
	internal static class BZip2 {
		/// <summary>
		/// Decompress the input writing uncompressed data to the output stream
		/// </summary>
		/// <param name="inStream">The readable stream containing data to decompress.</param>
		/// <param name="outStream">The output stream to receive the decompressed data.</param>
		/// <param name="isStreamOwner">Both streams are closed on completion if true.</param>
		/// <example>
		/// Example of how to decompress a BZip2 compressed file.
		/// <code>
		/// using System;
		/// using System.IO;
		/// using ICSharpCode.SharpZipLib.Core;
		/// using ICSharpCode.SharpZipLib.BZip2;
		/// 
		/// public static void Decompress( string inputFile )
		/// {
		///		string decompressedName = inputFile + ".tar"
		///		using ( FileStream inStream = File.OpenRead( inputFile ) ) {
		///			using ( FileStream outStream = File.Create( decompressedName ) ) {
		///				BZip2.Decompress( inStream, outStream, true );
		///			}
		///		}
		/// }
		/// </code>
		/// </example>
		public static void Decompress(Stream inStream, Stream outStream, bool isStreamOwner)
		{
		    // Checked before any stream is wrapped, so nothing is closed when an argument is null.
		    if (inStream == null || outStream == null) {
				throw new System.Exception("Null Stream");
			}

            try {
                using (var bzipInput = new BZip2InputStream(inStream))
                {
                    // When true, disposing the BZip2 stream closes the input stream as well.
                    bzipInput.IsStreamOwner = isStreamOwner;
                    StreamUtils.Copy(bzipInput, outStream, new byte[4096]);
                }
            } finally {
                // The output stream is closed here because the BZip2 input stream only owns the
                // input side; runs even if decompression fails.
                if (isStreamOwner)
                    outStream.Close();
            }
		}

		/// <summary>
		/// Compress the data in the input stream, writing it to the output
		/// </summary>
		/// <param name="inStream">
		/// The readable stream containing the data to compress.
		/// </param>
		/// <param name="outStream">
		/// The output stream to receive the compressed data.
		/// </param>
		/// <param name="isStreamOwner">Both streams are closed on completion if true.</param>
		/// <param name="level">Block size acts as compression level (1 to 9) with 1 giving
		/// the lowest compression and 9 the highest.
		/// </param>
		/// <remarks>
		/// The input stream is always closed when it has been successfully compressed (regardless of the <paramref name="isStreamOwner">
		/// IsStreamOwner</paramref> value).
		/// </remarks>
		/// <example> This sample shows how to use a BZip2OutputStream
		/// <code>
		/// using System;
		/// using System.IO;
		/// using ICSharpCode.SharpZipLib.Core;
		/// using ICSharpCode.SharpZipLib.BZip2;
		/// 
		/// public static void CompressFile( string inputFile )
		/// {
		///     string compressedName = inputFile + BZip2.Extension;
		///		using ( FileStream inStream = File.OpenRead( inputFile ) ) {
		///			using ( FileStream outStream = File.Create( compressedName ) ) {
		///				BZip2.Compress(inStream, outStream, true, 4);
		///			}
		///		}
		/// }
		/// </code>
		/// </example>
		public static void Compress(Stream inStream, Stream outStream, bool isStreamOwner, int level)
		{
			if ( inStream == null || outStream == null ) {
				throw new System.Exception("Null Stream");
			}

			try {
                // Level is the block size, 1 to 9; disposing this stream finishes the compressed
                // data, so the output is incomplete until the using block ends.
                using (var bzipOutput = new BZip2OutputStream(outStream, level)) {
                    bzipOutput.IsStreamOwner = isStreamOwner;
                    StreamUtils.Copy(inStream, bzipOutput, new byte[4096]);
                }
			} finally {
				// Runs even if compression throws, so an owned input stream is always released.
				if ( isStreamOwner ) {
					// inStream is owned by us, but BZip2OutputStream only knows about outStream
					inStream.Close();
				}
			}
		}
	}
}
