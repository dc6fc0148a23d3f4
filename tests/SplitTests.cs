using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace TordaNia.Tests
{
    public class SplitTests : IDisposable
    {
        private readonly FormJob job = new FormJob();

        /// <summary>
        /// Four segments with mids 1 to 4 and g ids 11 to 14, with Hangul lengths 3, 4, 3 and 4.
        /// The doubled braces emit a literal placeholder such as {1}.
        /// </summary>
        private string Sample()
        {
            string[] texts = { "가나다", "라마바사", "아자차", "카타파하" };
            string units = string.Concat(texts.Select((text, i) => string.Format(
                "<trans-unit id=\"u{0}\"><seg-source><mrk mtype=\"seg\" mid=\"{0}\"><g id=\"1{0}\">{1}<ph id=\"p{0}\">{{{0}}}</ph></g></mrk></seg-source></trans-unit>\n", i + 1, text)));
            return job.Write("ko.sdlxliff", "<?xml version=\"1.0\" encoding=\"utf-8\"?><xliff version=\"1.2\"><file original=\"a.docx\" source-language=\"ko-KR\"><header></header><body>\n"
                + units + "</body></file></xliff>\n");
        }

        /// <summary>
        /// Every part must end with the closing tags and no trailing newline. Mids come back in
        /// file order.
        /// </summary>
        private string[] Mids(string part)
        {
            string text = File.ReadAllText(Path.Combine(job.Dir, part));
            Assert.EndsWith("</body></file></xliff>", text);
            return Regex.Matches(text, "mid=\"(\\d+)\"").Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
        }

        /// <summary>
        /// The report must start with a UTF-8 byte order mark. Only lines beginning with the job
        /// directory are compared, each as path--&gt;pieces--&gt;characters for part N.
        /// </summary>
        private void AssertReport(string prefix, params string[] lines)
        {
            string report = Directory.GetFiles(job.Dir, prefix + "-*-Outcome_Stat_Amount.txt").Single();
            Assert.Equal(new byte[] { 0xEF, 0xBB, 0xBF }, File.ReadAllBytes(report).Take(3));
            Assert.Equal(lines.Select((line, i) => job.Dir + "\\ko-" + (i + 1) + ".sdlxliff-->" + line),
                File.ReadAllText(report).Split('\r').Where(line => line.StartsWith(job.Dir)));
            Assert.Equal("2 files has been successfully spltted!", job.Messages.Single());
        }

        [Fact]
        public void SplitIntoParts()
        {
            // Four segments in 2 parts gives 2 each, 3+4 = 7 characters per part. The placeholders
            // add nothing in Korean.
            job.Run("ProcessT_Split_ByPart", Sample(), "2", "", "korean");
            Assert.Equal(new[] { "1", "2" }, Mids("ko-1.sdlxliff"));
            Assert.Equal(new[] { "3", "4" }, Mids("ko-2.sdlxliff"));
            AssertReport("By_Part", "2-->7", "2-->7");
        }

        [Fact]
        public void SplitByCharacters()
        {
            // With a limit of 8, the running totals 3, 7, 10 close the first part after the
            // segment that passes it. That leaves 4 characters for the second part.
            job.Run("ProcessT_Split_ByChar", Sample(), "8", "", "korean", false, false);
            Assert.Equal(new[] { "1", "2", "3" }, Mids("ko-1.sdlxliff"));
            Assert.Equal(new[] { "4" }, Mids("ko-2.sdlxliff"));
            AssertReport("By_Char", "3-->10", "1-->4");
        }

        [Fact]
        public void SplitByRuleFileSkipsARuleThatEndsBeforeItStarts()
        {
            // The third rule runs from 14 back to 12 and yields no part. The second rule overlaps
            // the first, so its part holds only g 14 (mid 4), because pieces already placed are
            // not repeated.
            string rules = job.Write("SplitRule.txt", "11\t13\n12\t14\n14\t12\n");
            object ruleList = job.Call("getItemList", job.Call("getEachLineFromFile", rules), 2);
            job.Run("ProcessT_Split_BySegmentList", Sample(), ruleList, "", "korean");
            Assert.Equal(new[] { "1", "2", "3" }, Mids("ko-1.sdlxliff"));
            Assert.Equal(new[] { "4" }, Mids("ko-2.sdlxliff"));
            AssertReport("By_SegmentList", "3-->10", "1-->4");
        }

        [Fact]
        public void SegmentCountsEachPieceOnce()
        {
            // Mid 1 holds two g pieces, 11 and 12. Counts go by piece, so the first part reports 2
            // pieces and 7 characters.
            string file = job.Write("ko.sdlxliff", "<xliff><file original=\"a.docx\"><body>"
                + "<mrk mtype=\"seg\" mid=\"1\"><g id=\"11\">가나다<ph id=\"p1\">{1}</ph></g><g id=\"12\">라마바사<ph id=\"p2\">{2}</ph></g></mrk>"
                + "<mrk mtype=\"seg\" mid=\"2\"><g id=\"13\">아자차<ph id=\"p3\">{3}</ph></g></mrk></body></file></xliff>");
            job.Run("ProcessT_Split_ByPart", file, "2", "", "korean");
            AssertReport("By_Part", "2-->7", "1-->3");
            // Clear the log so AssertReport sees only the second run's message.
            job.Messages.Clear();
            // A rule whose start and end are equal, 13 to 13, selects a single piece.
            job.Run("ProcessT_Split_BySegmentList", file, new List<List<string>> { new List<string> { "11", "12" }, new List<string> { "13", "13" } }, "", "korean");
            AssertReport("By_SegmentList", "2-->7", "1-->3");
        }

        /// <summary>
        /// Korean leaves {1} uncounted without any pattern. Chinese counts it as 3 more characters
        /// (7) unless the inline pattern strips it (4). Kana and kanji both count.
        /// </summary>
        [Theory]
        [InlineData("korean", "<g id=\"11\">가나다<ph id=\"p1\">{1}</ph>", "", 3)]
        [InlineData("japan", "ひらがな漢字", "", 6)]
        [InlineData("japan", "カタカナ", "", 4)]
        [InlineData("chinese", "你好世界<ph id=\"p1\">{1}</ph>", "", 7)]
        [InlineData("chinese", "你好世界<ph id=\"p1\">{1}</ph>", "\\{\\d+\\}", 4)]
        public void CountsCharactersPerLanguage(string lang, string text, string inlinePattern, int count)
        {
            List<string> inline = inlinePattern == "" ? new List<string>() : new List<string> { inlinePattern };
            Assert.Equal(count, job.Call("countCharacters", text, inline, lang));
        }

        [Fact]
        public void FileWithoutSegmentsIsNotSplit()
        {
            string file = job.Write("ko.sdlxliff", "<xliff><file original=\"a.docx\"><body><trans-unit id=\"u1\"><source>x</source></trans-unit></body></file></xliff>");
            job.Run("ProcessT_Split_ByChar", file, "8", "", "korean", false, false);
            job.Run("ProcessT_Split_ByPart", file, "2", "", "korean");
            job.Run("ProcessT_Split_BySegmentList", file, new List<List<string>> { new List<string> { "11", "13" } }, "", "korean");
            // Each of the three modes reports the missing segment node and writes no part.
            Assert.Equal(3, job.Messages.Count(message => message.StartsWith("Jack Pot: Cannot find xml node")));
            Assert.Single(Directory.GetFiles(job.Dir));
        }

        [Fact]
        public void RuleLinesNeedTwoTabSeparatedColumns()
        {
            // Lines split on tabs only, so "12 14" is dropped, and columns beyond the second are
            // cut off.
            object rules = job.Call("getItemList", new List<string> { "11\t13", "12 14", "14\t12\textra" }, 2);
            Assert.Equal(new[] { new List<string> { "11", "13" }, new List<string> { "14", "12" } }, rules);
        }

        public void Dispose()
        {
            job.Dispose();
        }
    }
}
