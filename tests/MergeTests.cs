using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Xunit;

namespace TordaNia.Tests
{
    /// <summary>
    /// Each test gets its own FormJob, and Dispose releases it after the test.
    /// </summary>
    public class MergeTests : IDisposable
    {
        private const string Head = "<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<xliff version=\"1.2\"><file original=\"a.txt\" source-language=\"en\"><body>";
        private const string Foot = "</body></file></xliff>\r\n";
        private readonly FormJob job = new FormJob();

        /// <summary>
        /// Each unit starts on its own CRLF line; Units(1, 2) gives ids u1 and u2 with source texts
        /// "text 1" and "text 2".
        /// </summary>
        private static string Units(params int[] ids)
        {
            return string.Concat(ids.Select(id => "\r\n<trans-unit id=\"u" + id + "\"><source>text " + id + "</source></trans-unit>"));
        }

        private static string[] UnitIds(string text)
        {
            return Regex.Matches(text, "<trans-unit id=\"u(\\d+)\"").Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
        }

        private string Read(string name)
        {
            return File.ReadAllText(Path.Combine(job.Dir, name));
        }

        [Fact]
        public void SplitXliffIntoParts()
        {
            // Five units in 2 parts split as 3 and 2, so the first part takes the extra unit.
            // Every part repeats the original header and footer.
            job.Run("ProcessT_Split_XLIFF", job.Write("doc.xliff", Head + Units(1, 2, 3, 4, 5) + "\r\n" + Foot), "2");
            Assert.Equal("2 files has been successfully spltted!", job.Messages.Single());
            foreach (var part in new[] { new { Name = "doc-1.xliff", Ids = new[] { "1", "2", "3" } }, new { Name = "doc-2.xliff", Ids = new[] { "4", "5" } } })
            {
                string text = Read(part.Name);
                Assert.StartsWith(Head, text);
                Assert.EndsWith(Foot, text);
                Assert.Equal(part.Ids, UnitIds(text));
            }
        }

        [Fact]
        public void MergeXliffParts()
        {
            job.Write("doc-1.xliff", Head + Units(1, 2, 3) + "\r\n" + Foot);
            job.Write("doc-2.xliff", Head + Units(4, 5) + "\r\n" + Foot);
            // The prefix already ends in a dash, so the merged name gets a double dash:
            // doc--Merged.xliff.
            string prefix = job.Dir + "/doc-";
            job.Run("ProcessT_Merge_XLIFF", prefix, new List<string> { prefix + "1.xliff", prefix + "2.xliff" });
            Assert.Equal("2 files has been successfully merged!", job.Messages.Single());
            string merged = Read("doc--Merged.xliff");
            Assert.StartsWith(Head, merged);
            Assert.EndsWith(Foot, merged);
            Assert.Equal(new[] { "1", "2", "3", "4", "5" }, UnitIds(merged));
            // Parsing proves the joined parts still form one well-formed document with a single
            // root.
            XDocument.Parse(merged);
        }

        [Fact]
        public void MergeSdlxliffPartsBehindTheBaseFilesLead()
        {
            string lead = "<file original=\"a.docx\" source-language=\"ko-KR\">";
            job.Write("name-1.sdlxliff", "<xliff>" + lead + "<body>" + Units(1, 2) + "\r\n" + Foot);
            job.Write("name-2.sdlxliff", "<xliff>" + lead + "<body>" + Units(3, 4) + "\r\n" + Foot);
            string prefix = job.Dir + "/name-";
            // The lead is the base file's opening file tag. Output begins at it and the first unit
            // follows directly, so the text before and between is dropped.
            job.Run("ProcessT_Merge_SDLXLIFF", prefix, new List<string> { prefix + "1.sdlxliff", prefix + "2.sdlxliff" }, lead);
            Assert.Equal("2 files has been successfully merged!", job.Messages.Single());
            string merged = Read("name--Merged.Sdlxliff");
            Assert.StartsWith(lead + "<trans-unit id=\"u1\">", merged);
            // No line break follows the closing tags here, unlike the XLIFF merge.
            Assert.EndsWith("</trans-unit></body></file></xliff>", merged);
            Assert.Equal(new[] { "1", "2", "3", "4" }, UnitIds(merged));
        }

        [Fact]
        public void XliffWithoutBodyIsNotSplit()
        {
            // Without a body element the split stops with an error and writes no part, leaving
            // only the source file.
            job.Run("ProcessT_Split_XLIFF", job.Write("doc.xliff", "<xliff version=\"1.2\"><file original=\"a.txt\">" + Units(1, 2) + "</file></xliff>"), "2");
            Assert.Equal("Jack Pot: File Error!", job.Messages.Single());
            Assert.Single(Directory.GetFiles(job.Dir));
        }

        public void Dispose()
        {
            job.Dispose();
        }
    }
}
