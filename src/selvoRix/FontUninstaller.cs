using System;
using System.IO;
using System.Security.Cryptography;

namespace selvoRix
{

    /// <summary>
    /// Font uinstaller
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class FontUninstaller
    {
        /// <summary>
        /// A static method for uninstalling a ttf file
        /// </summary>
        /// <param name="fileName">full file path name uninstalling</param>
        /// <param name="registerKey">the key font key name uninstalling</param>
        /// <returns>successfully or not</returns>
        public static bool UninstallFont(string fileName, string registerKey)
        {
            // Steps run in this order: unload the font resource, broadcast the message, then
            // delete the registry entry. Any exception gives false. The bool from
            // DeleteFontRegister is ignored, so this returns true even when no registry entry was
            // deleted.
            try
            {
                FontApi.RemoveFontResource(fileName); //remove font from the system font resource table
                FontApi.PostMessage(FontApi.HWND_BROADCAST, FontApi.WM_FONTCHANGE, 0, 0);
                FontRegisterReaderWriter.DeleteFontRegister(registerKey);
                return true;
            }
            catch (Exception)
            {
                return false;
            }          
           
        }


        /// <summary>
        /// Wipe the file
        /// </summary>
        /// <param name="filename">the full file path name</param>
        /// <param name="timesToWrite">times</param>
        public static void WipeFile(string filename, int timesToWrite)
        {
            // Does nothing when the file does not exist. With timesToWrite of zero or less, no
            // overwrite pass runs, but the file is still truncated, re-dated and deleted.
            try
            {
                if (File.Exists(filename))
                {
                    // Set the files attributes to normal in case it's read-only.
                    File.SetAttributes(filename, FileAttributes.Normal);

                    // Calculate the total number of sectors in the file.
                    double sectors = Math.Ceiling(new FileInfo(filename).Length / 512.0);

                    // Create a dummy-buffer the size of a sector.
                    byte[] dummyBuffer = new byte[512];

                    // Create a cryptographic Random Number Generator.
                    // This is what I use to create the garbage data.
                    RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider();

                    // Open a FileStream to the file.
                    using (FileStream inputStream = new FileStream(filename, FileMode.Open))
                    {
                        // Each pass rewinds and writes whole 512-byte blocks, rounding the length up.
                        // For example, a 1300-byte file gives 3 sectors, so 1536 bytes are written per
                        // pass and the file grows to that size until SetLength(0).
                        for (int currentPass = 0; currentPass < timesToWrite; currentPass++)
                        {
                            // Go to the beginning of the stream
                            inputStream.Position = 0;

                            // Loop all sectors
                            for (int sectorsWritten = 0; sectorsWritten < sectors; sectorsWritten++)
                            {
                                // Fill the dummy-buffer with random data
                                rng.GetBytes(dummyBuffer);
                                // Write it to the stream
                                inputStream.Write(dummyBuffer, 0, dummyBuffer.Length);
                            }
                        }

                        // Truncate the file to 0 bytes.
                        // This will hide the original file-length if you try to recover the file.
                        inputStream.SetLength(0);

                        // Close the stream.
                        inputStream.Close();
                    }

                    // As an extra precaution I change the dates of the file so the
                    // original dates are hidden if you try to recover the file.
                    DateTime dt = new DateTime(2037, 1, 1, 0, 0, 0);
                    // Timestamps are set after the stream is closed, so no handle from this method
                    // is still open on the file.
                    File.SetCreationTime(filename, dt);
                    File.SetLastAccessTime(filename, dt);
                    File.SetLastWriteTime(filename, dt);

                    // Finally, delete the file
                    File.Delete(filename);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

    }
}
