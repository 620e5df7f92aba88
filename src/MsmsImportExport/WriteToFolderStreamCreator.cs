/*
 * Creates export files inside one folder. Each call opens folder/fileName for read and write with
 * no sharing. The usual file-system failures are converted into MS2FileCreationException, with the
 * cause kept as the inner exception.
 */
using System;
using System.Globalization;
using System.IO;

namespace MsmsImportExport
{
    internal class WriteToFolderStreamCreator : IExportStreamCreator
    {
        private readonly DirectoryInfo folder;

        public WriteToFolderStreamCreator(DirectoryInfo folder)
        {
            this.folder = folder;
        }

        public Stream CreateExportStream(string fileName)
        {
            try
            {
                // FileMode.Create replaces an existing file of the same name by truncating it; the
                // caller owns the returned stream and must dispose it.
                return new FileStream(Path.Combine(folder.FullName, fileName), FileMode.Create, FileAccess.ReadWrite, FileShare.None);
            }
            catch (IOException e)
            {
                throw new MS2FileCreationException(Message(fileName, e), e);
            }
            catch (ArgumentException e)
            {
                throw new MS2FileCreationException(Message(fileName, e), e);
            }
            catch (NotSupportedException e)
            {
                throw new MS2FileCreationException(Message(fileName, e), e);
            }
            catch (System.Security.SecurityException e)
            {
                throw new MS2FileCreationException(Message(fileName, e), e);
            }
            catch (UnauthorizedAccessException e)
            {
                throw new MS2FileCreationException(Message(fileName, e), e);
            }
        }

        /// <summary>
        /// Builds, for example, "Could not create run1.ms2, " followed by the original exception's
        /// message.
        /// </summary>
        private static string Message(string filename, Exception ex)
        {
            return string.Format(CultureInfo.CurrentCulture, "Could not create {0}, {1}", filename, ex.Message);
        }
    }
}
