/*
 * Splits one SDLXLIFF or XLIFF file into numbered sub-files, and merges such numbered parts back
 * into one file, from a two-tab Windows Forms window. The Split and Merge click handlers read and
 * check the text boxes on the UI thread, then await one ProcessT_ method. That method does its
 * regex and file work inside Task.Run and reports progress into the two status-bar labels through
 * SetTextMessage. Split outputs are named after the input with -1, -2 and so on appended, and the
 * Merge tab finds parts by that same hyphen-number suffix. The file-processing regex calls share
 * the options in the ro field, which the constructor sets.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Linq;
using System.Reflection;
using System.Collections.Generic;

namespace TordaNia
{
    public class Form1 : Form
    {
        // 代理
        private delegate void SetPos(string ipos1, string ipos2);

        /// <summary>
        /// Windows窗体设计器支持所必需的
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 控件事件相应----在状态栏中显示当前进度信息
        /// </summary>
        private void SetTextMessage(string ipos1, string ipos2)
        {
            // InvokeRequired需要比较调用线程ID和创建线程ID
            // 如果它们不相同则返回true
            if (this.InvokeRequired)
            {
                // Invoke runs SetTextMessage again on the thread that created the form and blocks
                // the worker until it returns. The ProcessT_ lambdas call this from thread-pool
                // threads, where Windows Forms does not allow direct access to statusStrip1. The
                // wait cannot stall, because the UI thread is awaiting the task rather than
                // blocking on it.
                SetPos setpos = new SetPos(SetTextMessage);
                this.Invoke(setpos, new object[] { ipos1, ipos2 });
            }
            else
            {
                // Items[0] and Items[1] are toolStripStatusLabel1 and toolStripStatusLabel2, in
                // the order InitializeComponent adds them. Callers put a counter in the first and
                // a file name or status word in the second; passing two empty strings clears both,
                // as the click handlers do before each run.
                this.statusStrip1.Items[0].Text = ipos1;
                this.statusStrip1.Items[1].Text = ipos2;
            }
        }

        RegexOptions ro;
        /// <summary>
        /// Builds the controls, titles the window with the product version and moves the caret of
        /// several text boxes to the end of their text. It then selects the first item of both
        /// combo boxes, so the source language starts as korean and the merge file type as
        /// SDLXLIFF. button1_Click reads SelectedItem, which this default keeps from starting out
        /// null.
        /// </summary>
        public Form1()
        {
            InitializeComponent(); //这个是必须的
            this.Text = "Jack Pot" + " Ver" + Application.ProductVersion;
            this.sdlxliff_textBox.SelectionStart = this.sdlxliff_textBox.Text.Length;
            this.charOrWord_textBox.SelectionStart = this.charOrWord_textBox.Text.Length;
            this.inlineList_textBox.SelectionStart = this.inlineList_textBox.Text.Length;
            this.subfileNumber_textBox.SelectionStart = this.inlineList_textBox.Text.Length;
            // Right alignment places both fixed-width status labels at the right end of
            // statusStrip1.
            this.toolStripStatusLabel1.Alignment = ToolStripItemAlignment.Right;
            this.toolStripStatusLabel2.Alignment = ToolStripItemAlignment.Right;
            this.sourceLang_comboBox.SelectedIndex = 0;
            this.fileType_comboBox.SelectedIndex = 0;


            ro = RegexOptions.IgnoreCase | RegexOptions.Singleline;
        }

        /// <summary>
        /// Split button handler. It validates the inputs on the UI thread and awaits at most one
        /// split routine. For .sdlxliff the three modes are mutually exclusive: ## (characters per
        /// file), ### (number of sub-files) and the SplitRule.txt checkbox. For .xliff only ### is
        /// accepted. Every failed check shows a warning and returns before any file is read.
        /// </summary>
        private async void button1_Click(object sender, EventArgs e)
        {
            try
            {
                SetTextMessage("", "");
                // Nothing below runs unless Common.validateAccount returns true; otherwise a bare
                // message box with the text of Common.methodology is shown.
                if (Common.validateAccount())
                {
                    string file = this.sdlxliff_textBox.Text.Trim();
                    string threshold = this.charOrWord_textBox.Text.Trim();
                    string inlinelist = this.inlineList_textBox.Text.Trim();
                    string subfilenumber = this.subfileNumber_textBox.Text.Trim();
                    // The selected string is passed on to countCharacters, which compares it with
                    // korean, chinese, japan and the '?????' entry. If no item is selected,
                    // SelectedItem is null and the ToString call throws into the catch below.
                    string lang = this.sourceLang_comboBox.SelectedItem.ToString();
                    // checkBox1 selects the SplitRule.txt mode. The Locked
                    // and Translated filters come from checkedListBox1.
                    bool splitByRule = checkBox1.Checked;
                    if (File.Exists(file))
                    {
                        if (Path.GetExtension(file).ToLower() == ".sdlxliff" || Path.GetExtension(file).ToLower() == ".xliff")
                        {
                            string currentFileExtension = Path.GetExtension(file);
                            if (currentFileExtension == ".sdlxliff")
                            {
                                // Setting any two of the three modes at once is refused; for
                                // example, ## = 500 with the rule checkbox ticked fails the second
                                // test. When all three are empty, none of the branches below
                                // matches and the click ends with no message.
                                if ((threshold != "" && subfilenumber != "") || (threshold != "" && splitByRule == true) || (subfilenumber != "" && splitByRule == true))
                                {
                                    MessageBox.Show("The C-Sdlxliff can only support '##' OR '###' OR ignore the prelocked segments!", Common.methodology, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return;
                                }
                                // character
                                if (threshold != "" && subfilenumber == "" && splitByRule == false)
                                {
                                    //验证是否是数字
                                    bool isNum = Regex.IsMatch(threshold, "^[0-9]+$");
                                    if (isNum == true)
                                    {
                                        // The regex admits only digits, so int.Parse never sees
                                        // signs or spaces. A digit string beyond the int range
                                        // still passes it, though, and int.Parse then throws
                                        // OverflowException, which reaches the catch at the end of
                                        // this handler.
                                        if (int.Parse(threshold) <= 1)
                                        {
                                            MessageBox.Show("'##' cannot be less or equal to 1!", Common.methodology, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                            return;
                                        }
                                        else
                                        {
                                            // Item 0 of checkedListBox1 is Locked and item 1 is
                                            // Translated, in the order InitializeComponent adds
                                            // them. Only the ## split reads these two filters.
                                            bool ignorelocked = false;
                                            if (this.checkedListBox1.GetItemChecked(0) == true)
                                            {
                                                ignorelocked = true;
                                            }
                                            bool ignoretranslated = false;
                                            if (this.checkedListBox1.GetItemChecked(1) == true)
                                            {
                                                ignoretranslated = true;
                                            }
                                            //begin to do sth
                                            await ProcessT_Split_ByChar(file, threshold, inlinelist, lang, ignorelocked, ignoretranslated);
                                        }
                                    }
                                    else
                                    {
                                        MessageBox.Show("'##' must be a number!", Common.methodology, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        return;
                                    }
                                }
                                //part
                                else if (threshold == "" && subfilenumber != "" && splitByRule == false)
                                {
                                    //验证是否是数字
                                    bool isNum = Regex.IsMatch(subfilenumber, "^[0-9]+$");
                                    if (isNum == true)
                                    {
                                        // As with ##, the values 0 and 1 are refused, so
                                        // ProcessT_Split_ByPart always receives a divisor of at
                                        // least 2.
                                        if (int.Parse(subfilenumber) <= 1)
                                        {
                                            MessageBox.Show("'##' cannot be less or equal to 1!", Common.methodology, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                            return;
                                        }
                                        else
                                        {
                                            //begin to do sth
                                            await ProcessT_Split_ByPart(file, subfilenumber, inlinelist, lang);
                                        }
                                    }
                                    else
                                    {
                                        MessageBox.Show("'##' must be a number!", Common.methodology, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        return;
                                    }
                                }
                                // split with rule file
                                else if (threshold == "" && subfilenumber == "" && splitByRule == true)
                                {
                                    // SplitRule.txt is looked up in the folder of the running
                                    // assembly, not beside the input file or in the working
                                    // directory.
                                    string exeFolder = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                                    string findSysFile = exeFolder + "\\SplitRule.txt";
                                    if (System.IO.File.Exists(findSysFile))
                                    {
                                        List<string> findContent = this.getEachLineFromFile(findSysFile);
                                        if (findContent.Count > 0)
                                        {
                                            //two items in each line
                                            List<List<string>> rule_list = this.getItemList(findContent, 2);
                                            // getEachLineFromFile has already dropped blank lines.
                                            // getItemList keeps only lines with at least two
                                            // tab-separated fields: the first is the start segment
                                            // ID and the second the end ID. A file whose lines
                                            // have no tab therefore ends in the 'no content'
                                            // warning.
                                            if (rule_list.Count > 0)
                                            {
                                                await ProcessT_Split_BySegmentList(file, rule_list, inlinelist, lang);
                                            }
                                            else
                                            {
                                                MessageBox.Show(Common.methodology + ": There is no content, please re-define the 'SplitRule.txt'!", Common.methodology, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                            }
                                        }
                                        else
                                        {
                                            MessageBox.Show(Common.methodology + ": There is no content, please re-define the 'SplitRule.txt'!", Common.methodology, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        }
                                    }
                                    else
                                    {
                                        MessageBox.Show(Common.methodology + ": Please define profiles ('SplitRule.txt') under current folder!", Common.methodology, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    }
                                }
                            }
                            else if (currentFileExtension == ".xliff")
                            {
                                // On the XLIFF path only ### is supported. A non-empty ## or a
                                // ticked rule checkbox is refused, and the Locked and Translated
                                // ticks are not read.
                                if (threshold != "" || splitByRule == true)
                                {
                                    MessageBox.Show("The XLIFF can only support '###' and the ignorance of locked segments is unable to be supported!", Common.methodology, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return;
                                }
                                else
                                {
                                    // Unlike on the SDLXLIFF path, an empty ### is reported
                                    // explicitly here, since it is the only mode left.
                                    if (subfilenumber == "")
                                    {
                                        MessageBox.Show("'###' cannot be empty!", Common.methodology, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        return;
                                    }
                                    //验证是否是数字
                                    bool isNum = Regex.IsMatch(subfilenumber, "^[0-9]+$");
                                    if (isNum == true)
                                    {
                                        if (int.Parse(subfilenumber) <= 1)
                                        {
                                            MessageBox.Show("'##' cannot be less or equal to 1!", Common.methodology, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                            return;
                                        }
                                        else
                                        {
                                            //begin to do sth
                                            await ProcessT_Split_XLIFF(file, subfilenumber);
                                        }
                                    }
                                    else
                                    {
                                        MessageBox.Show("'##' must be a number!", Common.methodology, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        return;
                                    }
                                }
                            }
                        }
                        else
                        {
                            MessageBox.Show("Only Sdlxliff or XLIFF files can be splitted!", Common.methodology, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }


                    }
                    else
                    {
                        MessageBox.Show(Common.methodology + ":File cannot be found!", Common.methodology, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }
                else
                {
                    MessageBox.Show(Common.methodology);
                    return;
                }
            }
            catch (Exception ex)
            {
                // throw; rethrows with the original stack trace. In an async void handler there is
                // no caller to receive it, so the exception is raised on the UI synchronization
                // context. That includes exceptions coming up from ProcessT_Split_ByChar, which
                // also rethrows; the other ProcessT_ methods show a message box instead.
                throw;
            }
        }
        /// <summary>
        /// Character-budget split. It walks the segment markers in document order and adds each
        /// one's character count to a running total, starting a new part after the segment that
        /// brings the total to the threshold. The write loop then builds one file per part number
        /// plus a statistics report. Example with threshold 100 and segment counts 60, 50 and 30:
        /// the totals 60 and then 110 put the first two segments in part 0, the total resets, and
        /// the third segment opens part 1, so files -1 and -2 are written.
        /// </summary>
        private async Task ProcessT_Split_ByChar(string file, string threshold, string inlinelist, string lang, bool ignorelocked, bool ignoretranslated)
        {
            try
            {
                Task task;
                // All parsing and writing runs on a thread-pool thread so the window keeps
                // responding. Status updates go through SetTextMessage, while the MessageBox calls
                // in the lambda are shown from this worker thread.
                task = Task.Run(() =>
                {
                    string txtRepl_Content_Str1 = "";
                    int repl_total_num = 0;
                    int part_number = 0;
                    string old_header_ele = "";
                    // Each output file is the header text, the selected segment markup and this
                    // fixed closing string.
                    string foot_ele = "</body></file></xliff>";
                    string c_input_file_str = getFileContent(file);

                    MatchCollection match_header_str = Regex.Matches(c_input_file_str, "<file ([^>]+)>(?!<sdl:editinfo)", ro);
                    if (match_header_str.Count > 0)
                    {
                        old_header_ele = match_header_str[0].Groups[0].Value.ToString();
                        old_header_ele = Regex.Replace(old_header_ele, "<file ", "", ro);
                        old_header_ele = Regex.Replace(old_header_ele, "(?<end>>)$", "", ro);
                    }
                    if (old_header_ele != "")
                    {
                        string old_business_part = "";
                        // The report is written next to the input and named By_Char- plus the
                        // current time to the second. Two runs within the same second target the
                        // same name, and createFile overwrites the earlier report.
                        string old_prefix_path_fileName = System.IO.Path.GetDirectoryName(file) + @"\By_Char-" + System.DateTime.Now.ToString("yyyyMMddHHmmss") + "-Outcome_Stat_Amount.txt";
                        List<List<string>> segmentNum_ele_list = new List<List<string>>();
                        List<string> inlineList = new List<string>();
                        // The inline list file is optional. If the path in inlineList_textBox does
                        // not exist, counting goes ahead with no extra removal patterns.
                        if (System.IO.File.Exists(inlinelist))
                        {
                            inlineList = this.getEachLineFromFile(inlinelist);
                        }
                        List<int> part_list = new List<int>();
                        // Matches each <mrk mtype="seg" ...> element, lazily, up to the first
                        // </mrk> reached before another seg marker starts. Each match is taken as
                        // one segment, and its full text is what the output files receive.
                        txtRepl_Content_Str1 = @"<mrk mtype=""seg""([^>]+)>((?!<mrk mtype=""seg"")[\s\S])*?<\/mrk>";
                        MatchCollection match_mrk_ele_str = Regex.Matches(c_input_file_str, txtRepl_Content_Str1, ro);
                        if (match_mrk_ele_str.Count > 0)
                        {
                            for (int x = 0; x < match_mrk_ele_str.Count; x++)
                            {
                                int id_num = 0;
                                int num = 0;
                                // Row layout read by the write loop: [0] segment markup, [1]
                                // character count, [2] part number as text, [3] number of g
                                // pieces.
                                List<string> list = new List<string>();
                                string current_seg_content = match_mrk_ele_str[x].Groups[0].Value.ToString();
                                list.Add(current_seg_content);
                                // tmp_ele is the segment with its own seg marker tags removed. The
                                // piece matching and the Locked and Translated tests run against
                                // it.
                                string tmp_ele = Regex.Replace(current_seg_content, "<mrk mtype=\"seg\"[^>]+>|<\\/mrk>", "", ro);
                                // Each piece runs from a <g id= tag to the nearest closing bpt, ph
                                // or ept tag without crossing an <mrk. Group 1 is the text in
                                // between and group 2 the closing tag name. id_num records how
                                // many pieces matched, including pieces the filters later skip.
                                MatchCollection seg_ids = Regex.Matches(tmp_ele, "<g id=\"[^>]+>((?:(?!<mrk)[\\s\\S])+?)</(bpt|ph|ept)>", ro);
                                if (seg_ids.Count > 0)
                                {
                                    id_num = seg_ids.Count;
                                    for (int seg_id_num = 0; seg_id_num < seg_ids.Count; seg_id_num++)
                                    {
                                        string inline_type = seg_ids[seg_id_num].Groups[2].Value.ToString();
                                        string val = seg_ids[seg_id_num].Groups[1].Value.ToString();

                                        // The Locked test searches the whole segment, not just the
                                        // current piece, for an x-sdl-comment marker closed by the
                                        // piece's tag type. It compares that marker's attribute
                                        // text, group 1, lowercased, with locked. Pieces that
                                        // share a closing tag type therefore all get the same
                                        // outcome.
                                        if (ignorelocked == true && extractText(tmp_ele, @"<mrk mtype=""x-sdl-comment""([^>]+)>((?!<mrk)[\s\S])+?</" + inline_type + ">", 1, ro).ToLower() == "locked")
                                        {
                                            continue;
                                        }
                                        // For Translated, the same capture must be empty.
                                        // extractText also returns an empty string when the
                                        // pattern finds nothing, so with this filter on, a piece
                                        // whose tag type has no such comment marker is skipped as
                                        // well.
                                        if (ignoretranslated == true && extractText(tmp_ele, @"<mrk mtype=""x-sdl-comment""([^>]+)>((?!<mrk)[\s\S])+?</" + inline_type + ">", 1, ro).ToLower() == "")
                                        {
                                            continue;
                                        }
                                        // Piece counts are summed per segment: pieces counting 12
                                        // and 8 give the segment 20. Here each piece is counted on
                                        // its own, whereas the part and rule splits count the
                                        // joined text of all pieces.
                                        num += countCharacters(val, inlineList, lang);
                                    }
                                }
                                list.Add(num.ToString());
                                repl_total_num = repl_total_num + num;
                                // The segment that reaches or passes the threshold stays in the
                                // current part, and only the following segment enters the new one.
                                // A part can therefore exceed the threshold by up to one segment's
                                // count. The threshold text is parsed again for every segment.
                                if (repl_total_num >= int.Parse(threshold))
                                {
                                    list.Add(part_number.ToString());
                                    // part_list holds each part number once, in the order it first
                                    // appears. The write loop below produces one file per entry.
                                    if (part_list.Contains(part_number) == false)
                                    {
                                        part_list.Add(part_number);
                                    }
                                    part_number = part_number + 1;
                                    repl_total_num = 0;
                                }
                                else
                                {
                                    list.Add(part_number.ToString());
                                    if (part_list.Contains(part_number) == false)
                                    {
                                        part_list.Add(part_number);
                                    }
                                }
                                list.Add(id_num.ToString());
                                segmentNum_ele_list.Add(list);
                            }
                            // part_list cannot be empty at this point, because the loop above gave
                            // every segment a part number and at least one segment matched.
                            if (part_list.Count > 0)
                            {
                                for (int curr_part = 0; curr_part < part_list.Count; curr_part++)
                                {
                                    int repl_seg_num = 0;
                                    int repl_amount = 0;
                                    int id_sum = 0;
                                    string contents = "";
                                    // For each part, every segment row is rescanned and its part
                                    // number compared as text, so the work grows with parts times
                                    // segments. Rows keep their document order within a part.
                                    for (int x = 0; x < segmentNum_ele_list.Count; x++)
                                    {
                                        if (segmentNum_ele_list[x][2] == part_list[curr_part].ToString())
                                        {
                                            id_sum += int.Parse(segmentNum_ele_list[x][3]);
                                            repl_seg_num = repl_seg_num + 1;
                                            repl_amount += int.Parse(segmentNum_ele_list[x][1]);
                                            contents = contents + segmentNum_ele_list[x][0];
                                        }
                                    }
                                    // Part numbers start at 0 but file names start at 1: part 0 of
                                    // doc.sdlxliff becomes doc-1.sdlxliff in the input's folder.
                                    // Any earlier file of that name is deleted first.
                                    string product_file = System.IO.Path.GetDirectoryName(file) + "\\" + System.IO.Path.GetFileNameWithoutExtension(file) + "-" + (part_list[curr_part] + 1).ToString() + ".sdlxliff";
                                    if (System.IO.File.Exists(product_file))
                                    {
                                        System.IO.File.Delete(product_file);
                                    }
                                    createFile(product_file, Regex.Replace(old_header_ele + contents + foot_ele, "<file ", "", ro));
                                    // Each report line holds the output path, the summed piece
                                    // count and the summed character count, joined by --> and
                                    // ended by a bare carriage return.
                                    old_business_part = old_business_part + product_file + "-->" + id_sum.ToString() + "-->" + repl_amount.ToString() + "\r";
                                    SetTextMessage((curr_part + 1).ToString(), System.IO.Path.GetFileName(product_file));
                                }
                            }
                            if (old_business_part != "")
                            {
                                old_business_part = "\r\nIn each sub sdlxliff file (Lacated Tags Amount-->Segment ID amount)\r" + old_business_part;
                                // createFile writes UTF-8 without a byte order mark. After a
                                // two-second pause of this worker thread, addU8Bom prepends one to
                                // the report only; the sub-files stay without it.
                                createFile(old_prefix_path_fileName, old_business_part);
                                System.Threading.Thread.Sleep(2000);
                                if (System.IO.File.Exists(old_prefix_path_fileName))
                                {
                                    this.addU8Bom(old_prefix_path_fileName);
                                }
                            }
                            // The number reported is the count of part numbers, which equals the
                            // number of files written.
                            MessageBox.Show(part_list.Count.ToString() + " files has been successfully spltted!", Common.methodology, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        else
                        {
                            // Reached when the file has a header but no seg marker matched the
                            // pattern above.
                            MessageBox.Show(Common.methodology + ": Cannot find xml node <trans-unit>... </trans-unit> or the file has already been splitted once or doesnot continue seg!", Common.methodology, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                    else
                    {
                        MessageBox.Show(Common.methodology + ": File Error!", Common.methodology, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                });
                await task;
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        /// <summary>
        /// Splits the file into a requested number of sub-files. It builds one row per segment
        /// marker: [0] markup, [1] character count of its g pieces, [2] number of &lt;g id= opening
        /// tags. The rows are cut into equal-sized consecutive chunks, and each chunk is written
        /// with the same header, footer and naming as the character split. The Locked and
        /// Translated filters are not applied here.
        /// </summary>
        private async Task ProcessT_Split_ByPart(string file, string subfilenumber, string inlinelist, string lang)
        {
            try
            {
                Task task;
                task = Task.Run(() =>
                {
                    string product_file = "";
                    string txtRepl_Content_Str1 = "";
                    string prefix_path_fileName = "";
                    string old_header_ele = "";
                    string foot_ele = "</body></file></xliff>";

                    string c_input_file_str = getFileContent(file);
                    MatchCollection match_header_str = Regex.Matches(c_input_file_str, @"<file ([^>]+)>(?!<sdl:editinfo)", ro);
                    if (match_header_str.Count > 0)
                    {
                        old_header_ele = match_header_str[0].Groups[0].Value.ToString();
                        old_header_ele = Regex.Replace(old_header_ele, "<file ", "", ro);
                        old_header_ele = Regex.Replace(old_header_ele, "(?<end>>)$", "", ro);
                    }
                    if (old_header_ele != "")
                    {
                        string old_business_part = "";
                        // Report name as in the character split, with the By_Part- prefix.
                        prefix_path_fileName = System.IO.Path.GetDirectoryName(file) + @"\By_Part-" + System.DateTime.Now.ToString("yyyyMMddHHmmss") + "-Outcome_Stat_Amount.txt";

                        int repl_seg_num = 0;
                        int num = 0;
                        List<string> inlineList = new List<string>();
                        if (File.Exists(inlinelist))
                        {
                            inlineList = getEachLineFromFile(inlinelist);
                        }

                        List<List<string>> segmentNum_ele_list = new List<List<string>>();
                        txtRepl_Content_Str1 = @"<mrk mtype=""seg""([^>]+)>((?!<mrk mtype=""seg"")[\s\S])*?<\/mrk>";
                        MatchCollection match_mrk_ele_str = Regex.Matches(c_input_file_str, txtRepl_Content_Str1, ro);
                        if (match_mrk_ele_str.Count > 0)
                        {
                            for (int x = 0; x < match_mrk_ele_str.Count; x++)
                            {
                                string contents = "";
                                num = 0;
                                repl_seg_num = 0;
                                List<string> list = new List<string>();
                                string current_seg_content = match_mrk_ele_str[x].Groups[0].Value.ToString();
                                list.Add(current_seg_content);
                                string tmp_ele = Regex.Replace(current_seg_content, "<mrk mtype=\"seg\"[^>]+>|<\\/mrk>", "", ro);
                                // Each g element is matched up to the closing bpt, ph or ept tag.
                                // Its text is appended to contents, and the segment's count is
                                // that of all its pieces' text: with pieces of 3 and 4 characters,
                                // num becomes 7.
                                MatchCollection seg_ids = Regex.Matches(current_seg_content, @"<g id=""[^>]+>(((?!<mrk)[\s\S])+?)</(bpt|ph|ept)>", ro);
                                if (seg_ids.Count > 0)
                                {
                                    for (int seg_id_num = 0; seg_id_num < seg_ids.Count; seg_id_num++)
                                    {
                                        contents = contents + seg_ids[seg_id_num].Groups[1].Value.ToString();
                                        num = countCharacters(contents, inlineList, lang);
                                    }
                                }
                                list.Add(num.ToString());


                                // This second count uses tmp_ele and counts every <g id= opening
                                // tag, with or without a matching bpt, ph or ept close. It can
                                // therefore differ from the number of pieces counted above.
                                seg_ids = Regex.Matches(tmp_ele, @"<g id=""[^>]+>", ro);
                                if (seg_ids.Count > 0)
                                {
                                    repl_seg_num = seg_ids.Count;
                                }
                                list.Add(repl_seg_num.ToString());
                                segmentNum_ele_list.Add(list);
                            }

                            //分割的数量
                            int split_total_number = (segmentNum_ele_list.Count) / int.Parse(subfilenumber) + (segmentNum_ele_list.Count) % int.Parse(subfilenumber);
                            // split_total_number is the chunk size, not the file count: segment
                            // count / n plus segment count % n. With 10 segments and n = 3 it is 3
                            // + 1 = 4, so splitList yields chunks of 4, 4 and 2 and three files
                            // are written. With at least one segment and n of 2 or more the size
                            // is at least 1, which splitList needs in order to advance.
                            List<List<List<string>>> subListedContents = new List<List<List<string>>>();
                            subListedContents = splitList(segmentNum_ele_list, split_total_number);
                            if (subListedContents.Count > 0)
                            {
                                for (int loop_num = 0; loop_num < subListedContents.Count; loop_num++)
                                {
                                    int repl_seg_num2 = 0;
                                    int repl_amount2 = 0;
                                    string contents = "";
                                    //每一小块的文本
                                    for (int tmp_loop_num = 0; tmp_loop_num < subListedContents[loop_num].Count; tmp_loop_num++)
                                    {
                                        // Column [1] sums into the character total and column [2]
                                        // into the tag total of the report line. The markup of the
                                        // chunk's rows is joined in document order.
                                        repl_amount2 += int.Parse(subListedContents[loop_num][tmp_loop_num][1]);
                                        repl_seg_num2 = repl_seg_num2 + int.Parse(subListedContents[loop_num][tmp_loop_num][2]);
                                        contents = contents + subListedContents[loop_num][tmp_loop_num][0];
                                    }
                                    //产品文件
                                    product_file = System.IO.Path.GetDirectoryName(file) + "\\" + System.IO.Path.GetFileNameWithoutExtension(file) + "-" + (loop_num + 1).ToString() + ".sdlxliff";
                                    // Chunk files are numbered from 1 in chunk order, and an
                                    // existing file of the same name is deleted first.
                                    if (File.Exists(product_file))
                                    {
                                        File.Delete(product_file);
                                    }
                                    createFile(product_file, Regex.Replace(old_header_ele + contents + foot_ele, "<file ", "", ro));
                                    // In this report the tag count comes before the character
                                    // count on each line.
                                    old_business_part = old_business_part + product_file + "-->" + repl_seg_num2.ToString() + "-->" + repl_amount2.ToString() + "\r";
                                    SetTextMessage((loop_num + 1).ToString(), System.IO.Path.GetFileName(product_file));
                                }
                            }
                            else
                            {
                                MessageBox.Show(Common.methodology + ": Something wrong! Segment amount cannot be updated when splitting!", Common.methodology, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            if (old_business_part != "")
                            {
                                old_business_part = "\r\nIn each sub sdlxliff file (Lacated Tags Amount-->Segment ID amount)\r" + old_business_part;
                                createFile(prefix_path_fileName, old_business_part);
                                System.Threading.Thread.Sleep(2000);
                                if (File.Exists(prefix_path_fileName))
                                {
                                    addU8Bom(prefix_path_fileName);
                                }
                            }
                            MessageBox.Show(subListedContents.Count.ToString() + " files has been successfully spltted!", Common.methodology, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        else
                        {
                            MessageBox.Show(Common.methodology + ": Cannot find xml node <trans-unit>... </trans-unit> or the file has already been splitted once or doesnot continue seg!", Common.methodology, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                    else
                    {
                        MessageBox.Show(Common.methodology + ": File Error!", Common.methodology, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                });
                await task;
            }
            catch (Exception ex)
            {
                // Failures here are shown in a message box and not rethrown, so button1_Click
                // completes normally after them.
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Splits by rule pairs. Each row of rule_list gives a start and an end segment ID, and the
        /// sub-file for that row holds the consecutive segment markers from the one containing the
        /// start ID through the one containing the end ID. Segment data is kept in Group objects:
        /// markup, character count, g tag count and the list of g IDs in that segment. Files are
        /// numbered in the order of the accepted ranges.
        /// </summary>
        private async Task ProcessT_Split_BySegmentList(string file, List<List<string>> rule_list, string inlinelist, string lang)
        {
            try
            {
                Task task;
                task = Task.Run(() =>
                {
                    string product_file = "";
                    string txtRepl_Content_Str1 = "";
                    string prefix_path_fileName = "";
                    string old_header_ele = "";
                    string foot_ele = "</body></file></xliff>";

                    string c_input_file_str = getFileContent(file);
                    MatchCollection match_header_str = Regex.Matches(c_input_file_str, @"<file ([^>]+)>(?!<sdl:editinfo)", ro);
                    if (match_header_str.Count > 0)
                    {
                        old_header_ele = match_header_str[0].Groups[0].Value.ToString();
                        old_header_ele = Regex.Replace(old_header_ele, "<file ", "", ro);
                        old_header_ele = Regex.Replace(old_header_ele, "(?<end>>)$", "", ro);
                    }
                    if (old_header_ele != "")
                    {
                        string old_business_part = "";
                        prefix_path_fileName = System.IO.Path.GetDirectoryName(file) + @"\By_SegmentList-" + System.DateTime.Now.ToString("yyyyMMddHHmmss") + "-Outcome_Stat_Amount.txt";
                        int repl_seg_num = 0;
                        int num = 0;


                        List<string> inlineList = new List<string>();
                        if (File.Exists(inlinelist))
                        {
                            inlineList = getEachLineFromFile(inlinelist);
                        }

                        // One Group per segment marker, in document order; list indexes serve as
                        // segment positions for the range search below.
                        List<Group> segmentNum_ele_list = new List<Group>();
                        txtRepl_Content_Str1 = @"<mrk mtype=""seg""([^>]+)>((?!<mrk mtype=""seg"")[\s\S])*?<\/mrk>";
                        MatchCollection match_mrk_ele_str = Regex.Matches(c_input_file_str, txtRepl_Content_Str1, ro);
                        if (match_mrk_ele_str.Count > 0)
                        {
                            for (int x = 0; x < match_mrk_ele_str.Count; x++)
                            {
                                string contents = "";
                                num = 0;
                                repl_seg_num = 0;
                                Group group = new Group();
                                string current_seg_content = match_mrk_ele_str[x].Groups[0].Value.ToString();
                                group.GroupContent = current_seg_content;
                                string tmp_ele = Regex.Replace(current_seg_content, "<mrk mtype=\"seg\"[^>]+>|<\\/mrk>", "", ro);
                                // characters
                                MatchCollection seg_ids = Regex.Matches(current_seg_content, @"<g id=""[^>]+>(((?!<mrk)[\s\S])+?)</(bpt|ph|ept)>", ro);
                                if (seg_ids.Count > 0)
                                {
                                    for (int seg_id_num = 0; seg_id_num < seg_ids.Count; seg_id_num++)
                                    {
                                        contents = contents + seg_ids[seg_id_num].Groups[1].Value.ToString();
                                        // Counting works in the same way as the part split.
                                        num = countCharacters(contents, inlineList, lang);
                                    }
                                }
                                group.CharacterAmount = num.ToString();
                                // segment key
                                List<string> idline_list = new List<string>();
                                // Captures each g id attribute value. These are the IDs that the
                                // rule's start and end values are compared with, through
                                // List.Contains, exactly and with case significant.
                                seg_ids = Regex.Matches(tmp_ele, @"<g id=""([^""]+)""[^>]*>", ro);
                                if (seg_ids.Count > 0)
                                {
                                    repl_seg_num = seg_ids.Count;
                                    for (int seg_id_num = 0; seg_id_num < seg_ids.Count; seg_id_num++)
                                    {
                                        idline_list.Add(seg_ids[seg_id_num].Groups[1].Value.ToString());
                                    }
                                }
                                group.SegmentAmount = repl_seg_num.ToString();
                                group.SegmentIDList = idline_list;
                                segmentNum_ele_list.Add(group);
                            }

                            List<List<Group>> groupedList = new List<List<Group>>();
                            // doneIndex records the segment index where each earlier rule's end ID
                            // was found. It keeps a rule's range from starting at or before the
                            // previous rule's end.
                            List<int> doneIndex = new List<int>();
                            for (int x = 0; x < rule_list.Count; x++)
                            {
                                int startIndex = -1;
                                int endIndex = -1;
                                // The scan stops at the first segment containing the end ID. Until
                                // then, startIndex is overwritten by every segment containing the
                                // start ID, so the last such segment wins. A segment holding both
                                // IDs sets both values in the same pass.
                                for (int y = 0; y < segmentNum_ele_list.Count; y++)
                                {
                                    if (segmentNum_ele_list[y].SegmentIDList.Contains(rule_list[x][0]))
                                    {
                                        if (doneIndex.Count > 0)
                                        {
                                            // When the start segment lies at or before the
                                            // previous end, the range is moved to begin just after
                                            // it. Example: rule 1 ends in segment 2, so doneIndex
                                            // is [2]. If rule 2's start ID is also found in
                                            // segment 2, startIndex becomes 3, and with its end ID
                                            // in segment 5 the range is 3 to 5.
                                            if (doneIndex.Last() >= y && !((doneIndex.Last() + 1) > segmentNum_ele_list.Count))
                                            {
                                                startIndex = doneIndex.Last() + 1;
                                            }
                                            else
                                            {
                                                startIndex = y;
                                            }
                                        }
                                        else
                                        {
                                            startIndex = y;
                                        }
                                    }
                                    if (segmentNum_ele_list[y].SegmentIDList.Contains(rule_list[x][1]))
                                    {
                                        endIndex = y;
                                        // The end index is recorded even if this rule's range is
                                        // rejected below, so it still limits where the next rule
                                        // may start.
                                        doneIndex.Add(y);
                                        break;
                                    }
                                }
                                // A rule is dropped without a message when either ID is not found
                                // or the end precedes the start. Otherwise GetRange takes segments
                                // startIndex to endIndex inclusive.
                                if (startIndex != -1 && endIndex != -1 && endIndex >= startIndex)
                                {
                                    List<Group> tmplist = segmentNum_ele_list.GetRange(startIndex, (endIndex - startIndex) + 1);
                                    groupedList.Add(tmplist);
                                }
                            }

                            // Segments outside every accepted range appear in no output file.
                            if (groupedList.Count > 0)
                            {
                                for (int y = 0; y < groupedList.Count; y++)
                                {
                                    int repl_amount2 = 0;
                                    int repl_seg_num2 = 0;
                                    string contents = "";
                                    for (int x = 0; x < groupedList[y].Count; x++)
                                    {
                                        repl_amount2 += int.Parse(groupedList[y][x].CharacterAmount);
                                        repl_seg_num2 = repl_seg_num2 + int.Parse(groupedList[y][x].SegmentAmount);
                                        contents = contents + groupedList[y][x].GroupContent;
                                    }
                                    // File numbers follow groupedList positions, so dropped rules
                                    // leave no gap: if only rules 1 and 3 yield ranges, their
                                    // files are -1 and -2.
                                    product_file = System.IO.Path.GetDirectoryName(file) + "\\" + System.IO.Path.GetFileNameWithoutExtension(file) + "-" + (y + 1).ToString() + ".sdlxliff";
                                    if (File.Exists(product_file))
                                    {
                                        File.Delete(product_file);
                                    }
                                    createFile(product_file, Regex.Replace(old_header_ele + contents + foot_ele, "<file ", "", ro));
                                    old_business_part = old_business_part + product_file + "-->" + repl_seg_num2.ToString() + "-->" + repl_amount2.ToString() + "\r";
                                    SetTextMessage((y + 1).ToString(), System.IO.Path.GetFileName(product_file));
                                }
                            }
                            else
                            {
                                MessageBox.Show(Common.methodology + ": Something wrong! Segment amount cannot be updated when splitting!", Common.methodology, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            if (old_business_part != "")
                            {
                                old_business_part = "\r\nIn each sub sdlxliff file (Lacated Tags Amount-->Segment ID amount)\r" + old_business_part;
                                createFile(prefix_path_fileName, old_business_part);
                                System.Threading.Thread.Sleep(2000);
                                if (File.Exists(prefix_path_fileName))
                                {
                                    addU8Bom(prefix_path_fileName);
                                }
                            }
                            MessageBox.Show(groupedList.Count.ToString() + " files has been successfully spltted!", Common.methodology, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        else
                        {
                            MessageBox.Show(Common.methodology + ": Cannot find xml node <trans-unit>... </trans-unit> or the file has already been splitted once or doesnot continue seg!", Common.methodology, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                    else
                    {
                        MessageBox.Show(Common.methodology + ": File Error!", Common.methodology, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                });
                await task;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Splits a plain XLIFF file by trans-unit into a requested number of parts. The file is
        /// read line by line and rebuilt with \r\n line ends. The text up to the first &lt;body&gt;
        /// becomes a shared head and the text from the first &lt;/body&gt; on a shared foot. The
        /// trans-unit elements are collected in order and cut into chunks using the same size
        /// formula as ProcessT_Split_ByPart. No character counting or statistics report is done.
        /// </summary>
        private async Task ProcessT_Split_XLIFF(string file, string subfilenumber)
        {
            try
            {
                Task task;
                task = Task.Run(() =>
                {
                    string content_head = "";
                    string content_foot = "";
                    string patrn = @"(<trans-unit[^>]+>[\s\S]+?</trans-unit>)";
                    string c_input_file_str = "";
                    List<string> allLines = getBigFileContent(file);
                    StringBuilder builder = new StringBuilder();
                    // Lines are gathered in a StringBuilder and flushed into c_input_file_str
                    // every 100000 lines, with the line index shown as progress. Index 0 never
                    // flushes because of the num > 0 test. Every line, the last included, gets
                    // \r\n appended, whatever its original line end was.
                    for (int num = 0; num < allLines.Count; num++)
                    {
                        builder.Append(allLines[num] + "\r\n");
                        if (num > 0)
                        {
                            if ((num % 100000 == 0))
                            {
                                //将字符串添加到Stringbuilder里面 
                                c_input_file_str = c_input_file_str + builder.ToString();
                                SetTextMessage(num.ToString(), "checked!");
                                //释放当前的对象
                                builder = new StringBuilder();
                            }
                        }
                    }

                    // Appends the lines after the last full flush. For 250000 lines the flushes
                    // happen at indices 100000 and 200000, and this step adds indices 200001 to
                    // 249999.
                    if (builder.Length > 0)
                    {
                        c_input_file_str = c_input_file_str + builder.ToString();
                    }
                    SetTextMessage(allLines.Count.ToString(), "ALl lines Checked!");
                    if (c_input_file_str != "")
                    {
                        // The head must end with a <body> start tag written without attributes,
                        // matched in any case. If the head or the foot is not found, the file is
                        // reported as a File Error.
                        content_head = extractText(c_input_file_str, @"^([\s\S]*?<body>)", 1, ro);
                        content_foot = extractText(c_input_file_str, @"(</body>[\s\S]*)$", 1, ro);
                        if (content_head != "" && content_foot != "")
                        {
                            //head/foot处理好了
                            content_head = content_head + "\r\n";
                            List<string> listMeta = new List<string>();
                            // Each unit runs from a <trans-unit start tag to the nearest
                            // </trans-unit>. Text between units, such as whitespace or other
                            // elements inside body, is not carried into the outputs.
                            MatchCollection match = Regex.Matches(c_input_file_str, patrn, ro);
                            if (match.Count > 0)
                            {
                                int all_count = match.Count;
                                for (int num = 0; num < match.Count; num++)
                                {
                                    string current_seg_content = match[num].Groups[1].Value.ToString();
                                    listMeta.Add(current_seg_content);
                                    if (num > 0)
                                    {
                                        if ((num % 10000 == 0))
                                        {
                                            SetTextMessage(num.ToString(), "checked!");
                                        }
                                    }
                                }
                                SetTextMessage(all_count.ToString(), "ALl Checked!");
                                // Same chunk-size formula as the part split: 7 units with n = 2
                                // give 3 + 1 = 4, so the files hold 4 and 3 units.
                                int split_total_number = (listMeta.Count) / int.Parse(subfilenumber) + (listMeta.Count) % int.Parse(subfilenumber);
                                List<List<string>> subListedContents = new List<List<string>>();
                                subListedContents = splitList(listMeta, split_total_number);

                                if (subListedContents.Count > 0)
                                {
                                    //每一小块的合并
                                    for (int loop_num = 0; loop_num < subListedContents.Count; loop_num++)
                                    {
                                        string contents = "";
                                        StringBuilder sb = new StringBuilder();
                                        for (int tmp_loop_num = 0; tmp_loop_num < subListedContents[loop_num].Count; tmp_loop_num++)
                                        {
                                            // Each unit is followed by \r\n. Every file is the
                                            // head plus \r\n, its units, and the unchanged foot.
                                            sb.Append(subListedContents[loop_num][tmp_loop_num] + "\r\n");
                                        }
                                        contents = sb.ToString();
                                        //产品文件
                                        string product_file = System.IO.Path.GetDirectoryName(file) + "\\" + System.IO.Path.GetFileNameWithoutExtension(file) + "-" + (loop_num + 1).ToString() + ".xliff";
                                        // Output names end in -1.xliff, -2.xliff and so on, and an
                                        // existing file of the same name is deleted first.
                                        if (File.Exists(product_file))
                                        {
                                            File.Delete(product_file);
                                        }
                                        createFile(product_file, content_head + contents + content_foot);
                                        SetTextMessage((loop_num + 1).ToString(), System.IO.Path.GetFileName(product_file));
                                    }
                                }
                                else
                                {
                                    MessageBox.Show(Common.methodology + ": Something wrong! Segment amount cannot be updated when splitting!", Common.methodology, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return;
                                }

                                MessageBox.Show(subListedContents.Count.ToString() + " files has been successfully spltted!", Common.methodology, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                            else
                            {
                                MessageBox.Show(Common.methodology + ": File Error!", Common.methodology, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                        }
                        else
                        {
                            MessageBox.Show(Common.methodology + ": File Error!", Common.methodology, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                    else
                    {
                        MessageBox.Show(Common.methodology + ": File is empty!", Common.methodology, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                });
                await task;
            }
            catch (Exception ex)
            {
                // Errors from reading, matching or writing are shown here and not rethrown.
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Disposes the form, which closes the window together with its controls.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            this.Dispose();
        }
        private async void button3_Click(object sender, EventArgs e)
        {
            try
            {
                SetTextMessage("", "");
                if (Common.validateAccount())
                {
                    List<int> partNumbers = new List<int>();
                    string dir = this.folder_textBox.Text.Trim();
                    string baseFile = this.refSdlxliff_textBox.Text.Trim();
                    int selectedIndex = fileType_comboBox.SelectedIndex;
                    if (selectedIndex == 0)
                    {
                        if (System.IO.File.Exists(baseFile))
                        {
                            if (System.IO.Directory.Exists(dir))
                            {
                                // Where keeps names ending in .sdlxliff using the default
                                // culture-sensitive, case-sensitive comparison, so a name ending
                                // .SDLXLIFF is not listed, even though the name pattern below
                                // ignores case.
                                IEnumerable<string> enumOfPartFiles = Directory.EnumerateFiles(dir, "*.*", SearchOption.AllDirectories).Where(s => s.EndsWith(".sdlxliff"));
                                string[] arrayOfPartFiles = enumOfPartFiles.ToArray();

                                if (arrayOfPartFiles.Length > 0)
                                {
                                    string txtPrefix_Content_Str = "";
                                    List<string> realFiles = new List<string>();
                                    for (int y = 0; y < arrayOfPartFiles.Length; y++)
                                    {
                                        // The pattern is unanchored and its dot matches any
                                        // character; with IgnoreCase, doc-3.sdlxliff qualifies.
                                        // txtPrefix_Content_Str keeps the path up to and including
                                        // the last hyphen. Each matching file overwrites it, so
                                        // the last one enumerated sets the prefix for every part.
                                        if (VerifyTextWithOption(arrayOfPartFiles[y], "(?<leadname>[^>]+)-\\d+.Sdlxliff", ro))
                                        {
                                            txtPrefix_Content_Str = arrayOfPartFiles[y].Substring(0, arrayOfPartFiles[y].LastIndexOf("-")) + "-";
                                            // Numbered groups come before named ones, so Groups[1]
                                            // is the (\d+) capture, not leadname: doc-3.sdlxliff
                                            // adds 3.
                                            MatchCollection matchPartNumber = Regex.Matches(arrayOfPartFiles[y], "(?<leadname>[^>]+)-(\\d+).Sdlxliff", ro);
                                            if (matchPartNumber.Count > 0)
                                            {
                                                partNumbers.Add(int.Parse(matchPartNumber[0].Groups[1].Value.ToString()));
                                            }
                                            matchPartNumber = null;
                                        }
                                    }
                                    // Min throws InvalidOperationException when no file name
                                    // matched the pattern, so an empty partNumbers ends the merge with
                                    // an exception.
                                    int min_cnt = partNumbers.Min();
                                    // The merge list is a consecutive run starting at the smallest
                                    // part number, with one entry per matching file. Parts 2, 3
                                    // and 5 give a minimum of 2 and a count of 3, so the names
                                    // ending -2, -3 and -4 are listed. A listed name with no file
                                    // behind it is skipped by the merge routine.
                                    int end_num = min_cnt;
                                    for (; end_num < min_cnt + partNumbers.Count; end_num++)
                                    {
                                        realFiles.Add(txtPrefix_Content_Str + end_num.ToString() + ".sdlxliff");
                                    }

                                    string lead = "";
                                    string c_input_file_str = this.getFileContent(baseFile);

                                    MatchCollection match = Regex.Matches(c_input_file_str, "<file ([^>]+)>(?!<sdl:editinfo)", ro);
                                    if (match.Count > 0)
                                    {
                                        lead = match[0].Groups[0].Value.ToString();
                                    }

                                    if (lead != "")
                                    {
                                        string tagInfo = "";
                                        if (c_input_file_str.Contains("<sdl:commentGroup>"))
                                        {
                                            // When the base file has a comment group, group 1 of
                                            // this pattern is appended to lead. That group is the
                                            // text after <sdl:commentGroup> up to the next >.
                                            tagInfo = this.extractText(c_input_file_str, @"<sdl:commentGroup>([^>]+)>.*?</sdl:commentGroup>", 1, ro);
                                            if (tagInfo != "")
                                            {
                                                lead = lead + tagInfo;
                                            }
                                        }

                                        // Merging needs at least two listed names; with one,
                                        // nothing happens and no message is shown.
                                        if (realFiles.Count > 1)
                                        {
                                            //开始干正事儿
                                            await ProcessT_Merge_SDLXLIFF(txtPrefix_Content_Str, realFiles, lead);
                                        }

                                        txtPrefix_Content_Str = null;
                                        realFiles = null;
                                        lead = null;
                                        c_input_file_str = null;
                                        match = null;
                                    }
                                    else
                                    {
                                        MessageBox.Show("Cannot match the 'file' element!", Common.methodology, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    }
                                }
                                else
                                {
                                    MessageBox.Show("No File in this dir!", Common.methodology, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                }
                                enumOfPartFiles = null;
                                arrayOfPartFiles = null;
                            }
                            else
                            {
                                MessageBox.Show("Please select an available dir!", Common.methodology, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                        }
                        else
                        {
                            MessageBox.Show("Please select an existed base-file!", Common.methodology, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                    else if (selectedIndex == 1)
                    {
                        //如果是xliff------------不需要head
                        if (baseFile != "")
                        {
                            // For XLIFF a filled base-file box is refused, since
                            // ProcessT_Merge_XLIFF takes head and foot from the first part.
                            MessageBox.Show("You just need select a folder without any base-file!", Common.methodology, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        else
                        {
                            if (System.IO.Directory.Exists(dir))
                            {
                                IEnumerable<string> enumOfPartFiles = Directory.EnumerateFiles(dir, "*.*", SearchOption.AllDirectories).Where(s => s.EndsWith(".xliff"));
                                string[] arrayOfPartFiles = enumOfPartFiles.ToArray();
                                if (arrayOfPartFiles.Length > 0)
                                {
                                    string txtPrefix_Content_Str = "";
                                    List<string> realFiles = new List<string>();
                                    for (int y = 0; y < arrayOfPartFiles.Length; y++)
                                    {
                                        if (VerifyTextWithOption(arrayOfPartFiles[y], "(?<leadname>[^>]+)-\\d+.xliff", ro))
                                        {
                                            txtPrefix_Content_Str = arrayOfPartFiles[y].Substring(0, arrayOfPartFiles[y].LastIndexOf("-")) + "-";
                                            MatchCollection matchPartNumber = Regex.Matches(arrayOfPartFiles[y], "(?<leadname>[^>]+)-(\\d+).xliff", ro);
                                            if (matchPartNumber.Count > 0)
                                            {
                                                partNumbers.Add(int.Parse(matchPartNumber[0].Groups[1].Value.ToString()));
                                            }
                                            matchPartNumber = null;
                                        }
                                    }
                                    // The same consecutive-run rule applies to .xliff part names.
                                    int min_cnt = partNumbers.Min();
                                    int end_num = min_cnt;
                                    for (; end_num < min_cnt + partNumbers.Count; end_num++)
                                    {
                                        realFiles.Add(txtPrefix_Content_Str + end_num.ToString() + ".xliff");
                                    }

                                    if (realFiles.Count > 1)
                                    {
                                        //开始干正事儿
                                        await ProcessT_Merge_XLIFF(txtPrefix_Content_Str, realFiles);
                                    }

                                    txtPrefix_Content_Str = null;
                                    realFiles = null;
                                }
                                else
                                {
                                    MessageBox.Show("No File in this dir!", Common.methodology, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                }
                            }
                            else
                            {
                                MessageBox.Show("Please select an available dir!", Common.methodology, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                        }
                    }
                    partNumbers = null;
                    dir = null;
                    baseFile = null;
                }
                else
                {
                    MessageBox.Show(Common.methodology);
                    return;
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Joins the part files in list order. From each existing part it takes the span from the
        /// first &lt;trans-unit to the last &lt;/trans-unit&gt;, puts lead in front and the fixed
        /// closing tags after, and writes prefix plus "-Merged.Sdlxliff". prefix already ends with
        /// a hyphen, so doc- yields doc--Merged.Sdlxliff. Parts without any trans-unit add nothing.
        /// </summary>
        private async Task ProcessT_Merge_SDLXLIFF(string prefix, List<string> realfiles, string lead)
        {
            try
            {
                Task task;
                task = Task.Run(() =>
                {
                    string product_file = prefix + "-Merged.Sdlxliff";
                    string mid_ele = "";
                    string patrn_trans_ele = "(<trans-unit[^>]+>[\\s\\S]+</trans-unit>)";
                    for (int x = 0; x < realfiles.Count; x++)
                    {
                        if (File.Exists(realfiles[x]))
                        {
                            string currFs = getFileContent(realfiles[x]);
                            //只有trans-unit中间的有效
                            MatchCollection match_trans_ele = Regex.Matches(currFs, patrn_trans_ele, ro);
                            // The greedy match runs from the part's first trans-unit to the end of
                            // its last one.
                            if (match_trans_ele.Count > 0)
                            {
                                mid_ele = mid_ele + match_trans_ele[0].Groups[1].Value.ToString();
                            }
                            SetTextMessage((x + 1) + " of " + realfiles.Count, System.IO.Path.GetFileName(realfiles[x]));
                        }
                    }
                    // Spans are joined with no separator. createFile overwrites any earlier merged
                    // file and writes no byte order mark.
                    createFile(product_file, lead + mid_ele + @"</body></file></xliff>");
                    MessageBox.Show(realfiles.Count.ToString() + " files has been successfully merged!", Common.methodology, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                });
                await task;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Takes head and foot from the first listed name, which must exist, or getFileContent
        /// throws into the catch below. It then joins, with no separator, the span from the first
        /// &lt;trans-unit to the last &lt;/trans-unit&gt; of each existing part. The file written
        /// to prefix plus "-Merged.xliff" is the head, the spans, \r\n and the foot.
        /// </summary>
        private async Task ProcessT_Merge_XLIFF(string prefix, List<string> realfiles)
        {
            try
            {
                Task task;
                task = Task.Run(() =>
                {
                    string product_file = prefix + "-Merged.xliff";
                    string content_head = "";
                    string content_foot = "";
                    string mid_ele = "";
                    string c_input_file_str = getFileContent(realfiles[0]);
                    content_head = extractText(c_input_file_str, @"^([\s\S]*?<body>)", 1, ro);
                    content_foot = extractText(c_input_file_str, @"(</body>[\s\S]*)$", 1, ro);
                    if (content_head != "" && content_foot != "")
                    {

                        for (int x = 0; x < realfiles.Count; x++)
                        {
                            if (File.Exists(realfiles[x]))
                            {
                                string currFs = getFileContent(realfiles[x]);
                                //只有trans-unit中间的有效
                                MatchCollection match_trans_ele = Regex.Matches(currFs, "(<trans-unit[^>]+>[\\s\\S]+</trans-unit>)", ro);
                                if (match_trans_ele.Count > 0)
                                {
                                    mid_ele = mid_ele + match_trans_ele[0].Groups[1].Value.ToString().TrimEnd();
                                }
                                SetTextMessage((x + 1) + " of " + realfiles.Count, System.IO.Path.GetFileName(realfiles[x]));
                            }
                        }
                        createFile(product_file, content_head + mid_ele + "\r\n" + content_foot);
                        MessageBox.Show(realfiles.Count.ToString() + " files has been successfully merged!", Common.methodology, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        MessageBox.Show("First file error!", Common.methodology, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                });
                await task;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Same as the Exit button on the Split tab: disposes the form.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            this.Dispose();
        }

        /// <summary>
        /// Counts the characters of one text for the chosen source language. Each line of the
        /// inline list is used as a regex pattern and removed, then all tags are removed. The
        /// result is the number of script characters for korean and japan, of ASCII letters and
        /// digits for '?????', and of non-whitespace characters for chinese. Any other language
        /// string gives 0.
        /// </summary>
        private int countCharacters(string inputst, List<string> lines, string lang)
        {
            int charamout = 0;
            string element = "";

            //removing important lines in inputst.
            if ((lines.Count > 0))
            {
                for (int x = 0; x < lines.Count; x++)
                {
                    // Patterns are applied in file order with the shared options, so regex
                    // metacharacters in a line keep their meaning; a line that is not a valid
                    // pattern makes Regex.Replace throw ArgumentException.
                    inputst = Regex.Replace(inputst, lines[x], "", ro);
                }
            }
            //remove all the tags
            inputst = Regex.Replace(inputst, "<[^>]+>", "", ro);

            if (lang != "chinese" && lang != "?????")
            {
                inputst = Regex.Replace(inputst, "(?<punc>[\\u02AF-\\u0300\\u0020-\\u002F\\u003A-\\u0040\\u005B-\\u0060\\u007B-\\u007E])(?!\\d+)", " ", ro);
            }

            if (lang == "korean" || lang == "japan" || lang == "?????") //korean japanese
            {
                if (lang == "korean")
                {
                    // Hangul syllables, Hangul Jamo, Hangul compatibility Jamo and the two Jamo
                    // extension blocks.
                    element = @"([\uAC00-\uD7A3]|[\u1100-\u11FF]|[\u3130-\u318F]|[\uA960-\uA97F]|[\uD7B0-\uD7FF])";
                }
                else if (lang == "japan")
                {
                    element = @"([\u3040-\u309F]|[\u30A0-\u30FF]|[\u31F0-\u31FF]|[\u3400-\u4DBF]|[\u4E00-\u9FBF])";
                }
                else if (lang == "?????")
                {
                    element = @"([a-zA-Z0-9]+)";
                }


                // Each match is appended to eleStr. For '?????' each match is a whole run of
                // letters and digits, so 'ab 12' gives eleStr 'ab12' and a count of 4.
                MatchCollection targetstMatch = Regex.Matches(inputst, element, ro);
                string eleStr = "";
                if ((targetstMatch.Count > 0))
                {
                    for (int x = 0; x < targetstMatch.Count; x++)
                    {
                        eleStr = eleStr + targetstMatch[x].Groups[0].Value.ToString();
                    }
                }
                inputst = Regex.Replace(inputst, element, "", ro);
                //Removing all the blanks
                inputst = Regex.Replace(inputst, "\\s", "", ro);
                // All whitespace was stripped just above, so no ' ' remains and the second term
                // adds nothing; the result is eleStr.Length. For korean, two Hangul syllables
                // followed by three Latin letters count 2.
                charamout = eleStr.Length + (from c in inputst where c == ' ' select c).Count<char>();
            }
            else if (lang == "chinese") //chinese
            {
                // For chinese the result is the number of characters left after tag removal, blanks
                // aside. Punctuation is not turned into spaces in this branch.
                charamout = (from c in inputst where !char.IsWhiteSpace(c) select c).Count<char>();
            }
            return charamout;
        }

        // 读取大文件
        public List<string> getBigFileContent(string file)
        {
            // Returns the file's lines without their line ends, read through a buffered stream.
            // FileShare.ReadWrite lets the file be read while another process has it open for
            // writing.
            List<string> list = new List<string>();
            using (FileStream fs = File.Open(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                using (BufferedStream bs = new BufferedStream(fs))
                {
                    using (StreamReader sr = new StreamReader(bs))
                    {
                        string currentLine = "";
                        while ((currentLine = sr.ReadLine()) != null)
                        {
                            list.Add(currentLine);
                        }
                        sr.Close();
                    }
                    bs.Close();
                }
                fs.Close();
            }
            return list;
        }
        //读取文件
        private string getFileContent(string file)
        {
            // Requests read and write access, so a read-only file, or one another process holds
            // without sharing, makes this throw. StreamReader picks the encoding from a byte order
            // mark and otherwise reads UTF-8. The whole file is returned as one string.
            FileStream fsObj = new FileStream(file, FileMode.Open, FileAccess.ReadWrite);
            StreamReader srObj = new StreamReader(fsObj);
            String tmpst = srObj.ReadToEnd();
            srObj.Close();
            fsObj.Close();
            return tmpst;
        }
        //创建文件
        private void createFile(string file, string content)
        {
            // StreamWriter(path) creates or overwrites the file and writes UTF-8 without a byte
            // order mark, which is why the report files are passed to addU8Bom afterwards.
            using (StreamWriter fsObj = new StreamWriter(file))
            {
                fsObj.Write(content);
                fsObj.Close();
            }
        }
        //以给定的选项检验匹配的字符串是否存在
        private bool VerifyTextWithOption(string targetst, string pattern, System.Text.RegularExpressions.RegexOptions options)
        {
            //验证某段文字在原文本中是否存在。如果存在返回真，否则返回假
            Regex regexcontent = new Regex(pattern, options);
            // True when the pattern matches anywhere in targetst; the pattern is not anchored
            // unless it says so itself.
            if (regexcontent.IsMatch(targetst))
            {
                return true;
            }
            else
                return false;
        }
        //读取每一行
        private List<string> getEachLineFromFile(string file)
        {
            // Lines that are empty or whitespace-only are skipped. Other lines are kept untrimmed,
            // so trailing spaces remain part of an inline pattern or a rule ID.
            List<string> list = new List<string>();
            //读取文本配置文件
            FileStream fsObj = new FileStream(file, FileMode.Open, FileAccess.Read);
            StreamReader sr = new StreamReader(fsObj);
            string currentLine;
            while ((currentLine = sr.ReadLine()) != null)
            {
                if (currentLine.Trim() != "")
                {
                    list.Add(currentLine);
                }
            }

            sr.Close();
            fsObj.Close();
            return list;
        }
        /// <summary>
        /// Prepends the UTF-8 byte order mark EF BB BF to a file that does not already start with
        /// it. An empty file is left unchanged.
        /// </summary>
        private void addU8Bom(string file)
        {
            using (FileStream fsObj = new FileStream(file, FileMode.Open, FileAccess.Read))
            {

                // ReadBytes returns raw bytes, so the encoding given to BinaryReader does not
                // affect what is read.
                BinaryReader br = new BinaryReader(fsObj, System.Text.Encoding.Default);
                //计算文件长度
                Int32 length = Convert.ToInt32(fsObj.Length);
                //文本大于0则执行
                if (length > 0)
                {
                    //文本内容
                    Byte[] arraytxt = br.ReadBytes(length);
                    // The read stream is closed before the same file is reopened for writing.
                    fsObj.Close();
                    //加入U8
                    if (!(arraytxt[0] == 0xEF && arraytxt[1] == 0xBB && arraytxt[2] == 0xBF))
                    {
                        // The new content is three bytes longer than the old, so writing from
                        // offset 0 with OpenOrCreate overwrites every old byte and leaves no stale
                        // bytes at the end.
                        StreamWriter sw = new StreamWriter(new FileStream(file, FileMode.OpenOrCreate));
                        byte[] head = new byte[3] { 0xef, 0xbb, 0xbf };
                        sw.BaseStream.Write(head, 0, head.Length);
                        sw.BaseStream.Write(arraytxt, 0, arraytxt.Length);
                        sw.Close();
                    }
                }
            }
        }
        //拆分函数
        private List<List<T>> splitList<T>(List<T> ls, int nSize)
        {
            // Cuts ls into consecutive chunks of nSize items, the last one holding the remainder:
            // 10 items with nSize 4 give chunks of 4, 4 and 2. nSize must be at least 1, because
            // the index advances by nSize on each pass.
            List<List<T>> lss = new List<List<T>>();
            for (int i = 0; i < ls.Count; i += nSize)
            {
                lss.Add(ls.GetRange(i, Math.Min(nSize, ls.Count - i)));
            }
            return lss;
        }
        //通过正则表达式从一个文本中取得相应的数据
        private string extractText(string inputst, string pattern, int groupnum, System.Text.RegularExpressions.RegexOptions options)
        {
            Regex myregex = new Regex(pattern, options);
            string targetst = "";
            // Returns the requested group of the first match, or an empty string when nothing
            // matches. A group number the pattern lacks also yields an empty string.
            Match mymatch = myregex.Match(inputst);
            if (mymatch.Success) //如果至少看到一个匹配则返回真
            {
                targetst = mymatch.Groups[groupnum].Value.ToString();
            }
            return targetst;
        }
        /// <summary>
        /// Splits each line on tabs and keeps only lines with at least colnum fields, taking the
        /// first colnum of them. With colnum 2, 'a\tb\tc' gives [a, b], and a line with no tab is
        /// dropped.
        /// </summary>
        private List<List<string>> getItemList(List<string> list, int colnum)
        {
            List<List<string>> result_list = new List<List<string>>();
            char[] c = { '\t' };
            for (int i = 0; i < list.Count; i++)
            {
                string[] items = list[i].Split(c);
                if (items.Length >= colnum)
                {
                    List<string> tmp_list = new List<string>();
                    for (int x = 0; x < colnum; x++)
                    {
                        tmp_list.Add(items[x]);
                    }
                    result_list.Add(tmp_list);
                }
            }
            return result_list;
        }
        /// <summary>
        /// 清理资源
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on the disposing path; base.Dispose then releases the
            // form and its child controls.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and places the controls of the Split and Merge tabs and the status bar. Several
        /// orders here are read by index or by value elsewhere. statusStrip1.Items[0] and [1] are
        /// the labels SetTextMessage writes. checkedListBox1 lists Locked, then Translated.
        /// fileType_comboBox lists SDLXLIFF, then XLIFF, for button3_Click. The sourceLang_comboBox
        /// strings are the exact values countCharacters compares.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.button1 = new Button();
            this.button2 = new Button();
            this.tabControl1 = new TabControl();
            this.tabPage1 = new TabPage();
            this.checkBox1 = new CheckBox();
            this.checkedListBox1 = new CheckedListBox();
            this.label8 = new Label();
            this.subfileNumber_textBox = new TextBox();
            this.sourceLang_comboBox = new ComboBox();
            this.label7 = new Label();
            this.label6 = new Label();
            this.inlineList_textBox = new TextBox();
            this.label3 = new Label();
            this.charOrWord_textBox = new TextBox();
            this.label2 = new Label();
            this.sdlxliff_textBox = new TextBox();
            this.label1 = new Label();
            this.tabPage2 = new TabPage();
            this.refSdlxliff_textBox = new TextBox();
            this.label5 = new Label();
            this.button3 = new Button();
            this.button4 = new Button();
            this.folder_textBox = new TextBox();
            this.label4 = new Label();
            this.statusStrip1 = new StatusStrip();
            this.toolStripStatusLabel1 = new ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new ToolStripStatusLabel();
            this.label9 = new Label();
            this.fileType_comboBox = new ComboBox();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(104, 300);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(105, 40);
            this.button1.TabIndex = 14;
            this.button1.Text = "Split";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(495, 300);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(105, 40);
            this.button2.TabIndex = 15;
            this.button2.Text = "Exit";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new System.Drawing.Point(1, 9);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(712, 391);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.checkBox1);
            this.tabPage1.Controls.Add(this.checkedListBox1);
            this.tabPage1.Controls.Add(this.label8);
            this.tabPage1.Controls.Add(this.subfileNumber_textBox);
            this.tabPage1.Controls.Add(this.sourceLang_comboBox);
            this.tabPage1.Controls.Add(this.label7);
            this.tabPage1.Controls.Add(this.label6);
            this.tabPage1.Controls.Add(this.inlineList_textBox);
            this.tabPage1.Controls.Add(this.label3);
            this.tabPage1.Controls.Add(this.charOrWord_textBox);
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Controls.Add(this.sdlxliff_textBox);
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Controls.Add(this.button1);
            this.tabPage1.Controls.Add(this.button2);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(704, 365);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Split";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(11, 246);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(174, 16);
            this.checkBox1.TabIndex = 13;
            this.checkBox1.Text = "Split by rule (SplitRule.txt)";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // checkedListBox1
            // 
            this.checkedListBox1.FormattingEnabled = true;
            this.checkedListBox1.Items.AddRange(new object[] {
            "Locked",
            "Translated"});
            this.checkedListBox1.Location = new System.Drawing.Point(561, 189);
            this.checkedListBox1.Name = "checkedListBox1";
            this.checkedListBox1.Size = new System.Drawing.Size(136, 36);
            this.checkedListBox1.TabIndex = 12;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(376, 195);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(156, 31);
            this.label8.TabIndex = 11;
            this.label8.Text = "Ignore the segments (only for '##'):";
            // 
            // subfileNumber_textBox
            // 
            this.subfileNumber_textBox.Location = new System.Drawing.Point(518, 81);
            this.subfileNumber_textBox.Name = "subfileNumber_textBox";
            this.subfileNumber_textBox.Size = new System.Drawing.Size(103, 21);
            this.subfileNumber_textBox.TabIndex = 6;
            // 
            // sourceLang_comboBox
            // 
            this.sourceLang_comboBox.FormattingEnabled = true;
            this.sourceLang_comboBox.Items.AddRange(new object[] {
            "korean",
            "chinese",
            "japan",
            "?????"});
            this.sourceLang_comboBox.Location = new System.Drawing.Point(195, 189);
            this.sourceLang_comboBox.Name = "sourceLang_comboBox";
            this.sourceLang_comboBox.Size = new System.Drawing.Size(103, 20);
            this.sourceLang_comboBox.TabIndex = 10;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(9, 195);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(101, 12);
            this.label7.TabIndex = 9;
            this.label7.Text = "Source language:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(387, 87);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(95, 12);
            this.label6.TabIndex = 5;
            this.label6.Text = "### (Sub-files):";
            // 
            // inlineList_textBox
            // 
            this.inlineList_textBox.Location = new System.Drawing.Point(195, 135);
            this.inlineList_textBox.Name = "inlineList_textBox";
            this.inlineList_textBox.Size = new System.Drawing.Size(502, 21);
            this.inlineList_textBox.TabIndex = 8;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(9, 141);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(161, 12);
            this.label3.TabIndex = 7;
            this.label3.Text = "Inline tag list file:";
            // 
            // charOrWord_textBox
            // 
            this.charOrWord_textBox.Location = new System.Drawing.Point(195, 81);
            this.charOrWord_textBox.Name = "charOrWord_textBox";
            this.charOrWord_textBox.Size = new System.Drawing.Size(103, 21);
            this.charOrWord_textBox.TabIndex = 4;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(9, 87);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(149, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "## (Characters per file):";
            // 
            // sdlxliff_textBox
            // 
            this.sdlxliff_textBox.Location = new System.Drawing.Point(195, 27);
            this.sdlxliff_textBox.Name = "sdlxliff_textBox";
            this.sdlxliff_textBox.Size = new System.Drawing.Size(502, 21);
            this.sdlxliff_textBox.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 33);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(125, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "Sdlxliff/XLIFF file:";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.fileType_comboBox);
            this.tabPage2.Controls.Add(this.label9);
            this.tabPage2.Controls.Add(this.refSdlxliff_textBox);
            this.tabPage2.Controls.Add(this.label5);
            this.tabPage2.Controls.Add(this.button3);
            this.tabPage2.Controls.Add(this.button4);
            this.tabPage2.Controls.Add(this.folder_textBox);
            this.tabPage2.Controls.Add(this.label4);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(704, 365);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Merge";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // refSdlxliff_textBox
            // 
            this.refSdlxliff_textBox.Location = new System.Drawing.Point(195, 82);
            this.refSdlxliff_textBox.Name = "refSdlxliff_textBox";
            this.refSdlxliff_textBox.Size = new System.Drawing.Size(502, 21);
            this.refSdlxliff_textBox.TabIndex = 20;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(9, 88);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(125, 12);
            this.label5.TabIndex = 19;
            this.label5.Text = "Base Sdlxliff file:";
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(104, 300);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(105, 40);
            this.button3.TabIndex = 23;
            this.button3.Text = "Merge";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // button4
            // 
            this.button4.Location = new System.Drawing.Point(495, 300);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(105, 40);
            this.button4.TabIndex = 24;
            this.button4.Text = "Exit";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // folder_textBox
            // 
            this.folder_textBox.Location = new System.Drawing.Point(195, 27);
            this.folder_textBox.Name = "folder_textBox";
            this.folder_textBox.Size = new System.Drawing.Size(502, 21);
            this.folder_textBox.TabIndex = 18;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(9, 33);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(47, 12);
            this.label4.TabIndex = 17;
            this.label4.Text = "Folder:";
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.toolStripStatusLabel2});
            this.statusStrip1.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.statusStrip1.Location = new System.Drawing.Point(0, 403);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(715, 22);
            this.statusStrip1.TabIndex = 16;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.AutoSize = false;
            this.toolStripStatusLabel1.BorderSides = ToolStripStatusLabelBorderSides.All;
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(120, 17);
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.AutoSize = false;
            this.toolStripStatusLabel2.BorderSides = ToolStripStatusLabelBorderSides.All;
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new System.Drawing.Size(580, 17);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(9, 145);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(65, 12);
            this.label9.TabIndex = 21;
            this.label9.Text = "File type:";
            // 
            // fileType_comboBox
            // 
            this.fileType_comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.fileType_comboBox.FormattingEnabled = true;
            this.fileType_comboBox.Items.AddRange(new object[] {
            "SDLXLIFF",
            "XLIFF"});
            this.fileType_comboBox.Location = new System.Drawing.Point(195, 137);
            this.fileType_comboBox.Name = "fileType_comboBox";
            this.fileType_comboBox.Size = new System.Drawing.Size(108, 20);
            this.fileType_comboBox.TabIndex = 22;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(715, 425);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "Form1";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Button button1;
        private Button button2;
        private TabControl tabControl1;
        private TabPage tabPage1;
        /// <summary>
        /// Holds the ## value, the character budget per sub-file for the character split.
        /// </summary>
        private TextBox charOrWord_textBox;
        private Label label2;
        /// <summary>
        /// Path of the file to split; its extension picks the SDLXLIFF or XLIFF path.
        /// </summary>
        private TextBox sdlxliff_textBox;
        private Label label1;
        private TabPage tabPage2;
        /// <summary>
        /// Path of an optional file of regex patterns, one per line, removed from the text before
        /// counting.
        /// </summary>
        private TextBox inlineList_textBox;
        private Label label3;
        /// <summary>
        /// Folder searched, with its subfolders, for numbered part files to merge.
        /// </summary>
        private TextBox folder_textBox;
        private Label label4;
        private Button button3;
        private Button button4;
        private TextBox refSdlxliff_textBox;
        private Label label5;
        /// <summary>
        /// Status bar whose two labels show progress from SetTextMessage.
        /// </summary>
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private ToolStripStatusLabel toolStripStatusLabel2;
        /// <summary>
        /// Source language; its selected string selects the counting rule in countCharacters.
        /// </summary>
        private ComboBox sourceLang_comboBox;
        private Label label7;
        private Label label6;
        /// <summary>
        /// Holds the ### value, the requested number of sub-files.
        /// </summary>
        private TextBox subfileNumber_textBox;
        /// <summary>
        /// Locked and Translated filters, read by index and used only by the ## split.
        /// </summary>
        private CheckedListBox checkedListBox1;
        private Label label8;
        /// <summary>
        /// Ticked, it selects the split by start and end IDs from SplitRule.txt.
        /// </summary>
        private CheckBox checkBox1;
        /// <summary>
        /// Index 0 merges SDLXLIFF parts and index 1 merges XLIFF parts; the list cannot be typed
        /// into.
        /// </summary>
        private ComboBox fileType_comboBox;
        private Label label9;
    }
}
