/*
 * Tests for library pieces: the ReaderProgress window driving a MultiFileReader,
 * WriteToFolderStreamCreator, a BZip2 round trip, and ReflectionHelper.GetProperty. The window
 * tests go through RunReaderProgress, which holds back each read until the window reports Shown.
 */
using ICSharpCode.SharpZipLib.BZip2;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using Xunit;

namespace MsmsImportExport.Tests
{
    public class LibraryTests
    {
        /// <summary>
        /// Each read blocks on an event that only the window's Shown handler sets, so no file is
        /// read before the window is displayed; the tests rely on Run returning once reading ends.
        /// </summary>
        private static void RunReaderProgress(IEnumerable<string> files, Action<string> readFile)
        {
            var shown = new ManualResetEventSlim();
            var reader = new MultiFileReader(files, file =>
            {
                // Reading starts once the window is up, as it does for files of any size.
                shown.Wait();
                readFile(file);
            });
            using (var window = new ReaderProgress(reader))
            {
                window.Shown += (s, e) => shown.Set();
                window.Run();
            }
        }

        [Fact]
        public void ReaderProgressReadsEveryFileAndCloses()
        {
            var read = new List<string>();

            RunReaderProgress(new[] { "a.xml", "b.xml" }, read.Add);

            Assert.Equal(new[] { "a.xml", "b.xml" }, read);

            // With no files, reading ends before the window is up; the window must close all the same.
            Exception error = null;
            // With no files, readFile is never called, so nothing waits for Shown. A background
            // thread with a 30-second join turns a window that never closes into a failed assert
            // instead of a hung test run. Exceptions are caught here and checked afterwards
            // because they would not otherwise reach the test thread.
            var emptyRun = new Thread(() =>
            {
                try
                {
                    RunReaderProgress(new string[0], read.Add);
                }
                catch (Exception ex)
                {
                    error = ex;
                }
            }) { IsBackground = true };
            emptyRun.Start();
            Assert.True(emptyRun.Join(TimeSpan.FromSeconds(30)));
            Assert.Null(error);
        }

        [Fact]
        public void ReaderProgressRethrowsReadingError()
        {
            // The reader's IOException comes back out of Run as an InvalidOperationException that
            // keeps the same message.
            var ex = Assert.Throws<InvalidOperationException>(() =>
                RunReaderProgress(new[] { "a.xml" }, file => throw new IOException("unreadable " + file)));

            Assert.Equal("unreadable a.xml", ex.Message);
        }

        [Fact]
        public void WriteToFolderStreamCreatorCreatesAndOverwrites()
        {
            // A Guid-named temporary folder keeps runs apart, and the finally block deletes it
            // with its contents.
            var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()));
            var creator = new WriteToFolderStreamCreator(folder);
            try
            {
                // Longer old content checks that the stream truncates: writing "new" over the
                // start without truncating would leave "new and longer".
                File.WriteAllText(Path.Combine(folder.FullName, "out.ms2"), "old and longer");
                using (var writer = new StreamWriter(creator.CreateExportStream("out.ms2")))
                {
                    writer.Write("new");
                }

                Assert.Equal("new", File.ReadAllText(Path.Combine(folder.FullName, "out.ms2")));
                Assert.Throws<MS2FileCreationException>(() => new WriteToFolderStreamCreator(new DirectoryInfo(Path.Combine(folder.FullName, "missing"))).CreateExportStream("out.ms2"));
            }
            finally
            {
                folder.Delete(true);
            }
        }

        [Fact]
        public void BZip2CompressThenDecompressGivesInputBack()
        {
            var input = Encoding.ASCII.GetBytes("BEGIN IONS\nTITLE=peaks.7.7.2\nEND IONS\n");
            var compressed = new MemoryStream();
            var output = new MemoryStream();

            // The false argument leaves the streams open for the caller, and 9 is the block-size
            // level.
            BZip2.Compress(new MemoryStream(input), compressed, false, 9);
            BZip2.Decompress(new MemoryStream(compressed.ToArray()), output, false);

            Assert.Equal(input, output.ToArray());
        }

        /// <summary>
        /// Count gives a readable int, and Missing is an object property that stays null.
        /// </summary>
        private class Target
        {
            public int Count { get; set; } = 3;

            public object Missing { get; set; }
        }

        [Fact]
        public void ReflectionHelperReadsPropertyOrThrowsInvalidOperation()
        {
            Assert.Equal(3, ReflectionHelper.GetProperty<int>(new Target(), "Count"));
            // An absent name, a property whose type differs from the one asked for, and a null
            // value for an int each throw InvalidOperationException.
            Assert.Throws<InvalidOperationException>(() => ReflectionHelper.GetProperty<int>(new Target(), "Absent"));
            Assert.Throws<InvalidOperationException>(() => ReflectionHelper.GetProperty<string>(new Target(), "Count"));
            Assert.Throws<InvalidOperationException>(() => ReflectionHelper.GetProperty<int>(new Target(), "Missing"));
        }
    }
}
