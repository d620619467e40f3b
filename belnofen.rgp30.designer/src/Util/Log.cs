/*
 * Appends leveled, timestamped lines to one log file per run and shows that file in a paged,
 * color-coded viewer. The static constructor picks the file path and prunes old logs. Every public
 * write method funnels into WriteLine, which prefixes each entry with its level letter in
 * brackets, the managed thread id and the time. The viewer reads the file back under the same lock
 * and uses the second character of each line to pick a color. In the viewer, the user can page
 * through the log, highlight words and toggle trace lines with the mouse and keys.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;

namespace belnofen.rgp30.designer.Util
{
    public static class Log
    {
        /// <summary>
        /// Only the letter name is written, so each name must stay one character: the viewer reads
        /// it back from the second character of each line.
        /// </summary>
        private enum LogLevel
        {
            E,  // Error
            I,  // Informational
            D,  // Debug
            T,  // Trace
            F,  // File trace
        }
        /// <summary>
        /// When false, WriteLine drops entries; Error sets it back to true.
        /// </summary>
        static public bool Enable { get; set; }

        /// <summary>
        /// Also serves as the lock object shared by WriteLine and the viewer, so the viewer does
        /// not read while this process is appending.
        /// </summary>
        private static string _logFilePath;

        static Log()
        {
            Enable = true;

            string logFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\BelnoFen\RGP Designer\Log\";
            DirectoryInfo di = new DirectoryInfo(logFolderPath);
            if (!di.Exists)
                di.Create();
            // Each start gets its own file named after the product and the start time, so runs
            // started in different seconds do not share a file.
            _logFilePath = string.Format("{0}{1}.{2}.log", logFolderPath, Application.ProductName, DateTime.Now.ToString("yyyyMMdd_HHmmss"));

            // delete old files.
            string[] files = Directory.GetFiles(logFolderPath, "*.log");
            // At most one file is deleted per start, and only when more than five logs exist; this
            // run's file is not counted yet because the first append creates it.
            if (files.Length > 5)
            {
                File.Delete(files.First());
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Trace(
            [CallerMemberName] string memberName = "",
            [CallerFilePath] string sourceFilePath = "",
            [CallerLineNumber] int sourceLineNumber = 0)
        {
            // The compiler fills in the caller's member name, source path and line; only the file
            // name part of the path is logged.
            WriteLine(LogLevel.T, "{0}  {1}:{2}", memberName, Path.GetFileName(sourceFilePath), sourceLineNumber);
        }

        public static void Debug(string format, params object[] args)
        {
            // Debug entries are indented four spaces after the header to set them apart in the
            // viewer.
            WriteLine(LogLevel.D, "    " + format, args);
        }

        public static void Info(string format, params object[] args)
        {
            WriteLine(LogLevel.I, format, args);
        }

        public static void Error(string format, params object[] args)
        {
            // Errors switch logging back on for good, so later entries of every level are written
            // again too.
            Enable = true;
            WriteLine(LogLevel.E, format, args);
        }

        public static void Error(Exception ex)
        {
            Enable = true;
            // The exception goes through {0}, so its whole ToString text, including a multi-line
            // stack trace, is logged; the continuation lines carry no header.
            WriteLine(LogLevel.E, "{0}", ex);
        }

        /// <summary>
        /// Synchronized serializes callers within this process; the lock on the path also keeps the
        /// viewer's reads out.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private static void WriteLine(LogLevel level, string format, params object[] args)
        {
            if (Enable)
            {
                // E.g. "[I] [007] [14:03:22.451]  " for an info entry on thread 7; the thread id
                // is zero-padded to three digits.
                string header = string.Format("[{0}] [{1:000}] [{2:HH:mm:ss.fff}]  ", level, Thread.CurrentThread.ManagedThreadId, DateTime.Now);
                lock (_logFilePath)
                {
                    // With no arguments the format text is written as is, so messages containing
                    // braces need no escaping and do not throw a FormatException.
                    if (args.Length == 0)
                    {
                        System.IO.File.AppendAllText(_logFilePath, header + format + Environment.NewLine);

                    }
                    else
                    {
                        System.IO.File.AppendAllText(_logFilePath, header + string.Format(format, args) + Environment.NewLine);
                    }
                }
            }
        }

        /// <summary>
        /// Builds a modal, maximized window whose text box is filled, paged and highlighted
        /// entirely by the closures below, which share pageNo, expandTrace, rtf and
        /// preSelectedText.
        /// </summary>
        public static void ShowDialog()
        {
            using (Form logForm = new Form())
            {
                logForm.WindowState = FormWindowState.Maximized;
                RichTextBox textBox = new RichTextBox()
                {
                    Dock = DockStyle.Fill,
                    ReadOnly = true,
                    Font = new Font("ＭＳ ゴシック", 12f),
                    ScrollBars = RichTextBoxScrollBars.Both,
                    WordWrap = false,
                    Rtf = "",
                };

                // expandTrace controls whether F-level lines are shown; pageNo 1 is the newest
                // page and -1 means nothing has been loaded yet.
                bool expandTrace = false;
                string preSelectedText = "";
                string rtf = "";
                int pageNo = -1;
                // Loads one page into the text box; when the requested page is out of range it
                // clamps pageNo back and returns false without reloading.
                Func<bool> writeLog = () =>
                {
                    int startLineNo = 0;
                    string[] lines = new string[0];
                    lock (_logFilePath)
                    {
                        if (File.Exists(_logFilePath))
                        {
                            lines = File.ReadAllLines(_logFilePath);

                            const int DispLogMax = 1000;

                            // Page 1 is the newest 1000 lines. E.g. 2500 lines gives three pages:
                            // page 1 starts at index 1500 and page 2 at 500, while page 3 would
                            // start at -500, so it is clamped to 0 and overlaps page 2.
                            int maxPageNo = (int)Math.Ceiling(((float)lines.Length / DispLogMax));
                            if (pageNo == -1)
                            {
                                // 初回
                                pageNo = 1;
                            }
                            if (pageNo < 1)
                            {
                                pageNo = 1;
                                return false;
                            }
                            if (pageNo > maxPageNo)
                            {
                                pageNo = maxPageNo;
                                return false;
                            }

                            startLineNo = lines.Length - (pageNo * DispLogMax);
                            if (startLineNo < 0)
                                startLineNo = 0;
                            // Blank lines are dropped after the page is cut, so a page can show
                            // fewer than 1000 lines.
                            lines = lines.Skip(startLineNo).Take(DispLogMax).Where(l => !string.IsNullOrEmpty(l)).ToArray();
                        }
                    }

                    textBox.Clear();
                    // Lines before any parsable header start as F and stay hidden unless trace is
                    // expanded; later headerless lines, such as stack trace continuations, take
                    // the level and color of the last header.
                    var logLevel = LogLevel.F;
                    foreach (string line in lines)
                    {
                        int lineNo = ++startLineNo;
                        // The level letter sits just inside the leading bracket, e.g. 'E' in "[E]
                        // ...".
                        if (line.Length > 1 && Enum.TryParse(line.Substring(1, 1), out LogLevel newLevel))
                        {
                            logLevel = newLevel;
                        }
                        else
                        {
                            newLevel = logLevel;
                        }
                        switch (newLevel)
                        {
                            case LogLevel.E:
                                textBox.SelectionColor = Color.Red;
                                break;
                            case LogLevel.I:
                                textBox.SelectionColor = Color.LightSeaGreen;
                                break;
                            case LogLevel.D:
                                textBox.SelectionColor = Color.DimGray;
                                break;
                            case LogLevel.T:
                                textBox.SelectionColor = Color.Blue;
                                break;
                            case LogLevel.F:
                                // When trace is not expanded, F lines are skipped entirely, not
                                // just recolored.
                                if (!expandTrace)
                                    continue;
                                textBox.SelectionColor = Color.Gray;
                                break;
                            default:
                                textBox.SelectionColor = Color.Black;
                                break;
                        }
                        // Each line gets its number right-aligned in five characters plus a space;
                        // the right-click handler parses these first six characters back.
                        textBox.AppendText(string.Format("{0, 5} ", lineNo) + line + Environment.NewLine);
                    }
                    // Snapshot of the freshly built, unhighlighted text, which doHighlight
                    // restores before marking new matches.
                    rtf = string.Copy(textBox.Rtf);
                    textBox.Focus();
                    textBox.AppendText("");
                    return true;
                };

                // Highlights every occurrence of the current selection in the restored text, then
                // puts the user's selection back and remembers the text for the right-click
                // search.
                Action doHighlight = () =>
                {
                    string selectedText = textBox.SelectedText;
                    int selectionStart = textBox.SelectionStart;
                    int selectionLength = textBox.SelectionLength;

                    // Restoring the snapshot clears the highlights left by the previous selection.
                    textBox.Rtf = string.Copy(rtf);

                    if (!string.IsNullOrEmpty(selectedText))
                    {
                        int start = 0;
                        while (true)
                        {
                            // Find selects each match it returns, so setting SelectionBackColor
                            // colors that match.
                            start = textBox.Find(selectedText, start, RichTextBoxFinds.None);
                            if (start < 0)
                                break;

                            textBox.SelectionBackColor = Color.GreenYellow;

                            // Advancing by one instead of by the match length also finds
                            // overlapping matches, e.g. "aa" twice in "aaa".
                            start++;
                        }
                    }

                    textBox.Select(selectionStart, selectionLength);
                    preSelectedText = selectedText;
                };

                logForm.Shown += (sender, e) =>
                {
                    // The box is disabled while it is rebuilt, then enabled and focused; the key
                    // and mouse handlers follow the same pattern.
                    textBox.Enabled = false;
                    writeLog();
                    textBox.Enabled = true;
                    textBox.Focus();
                };

                textBox.KeyDown += (sender, e) =>
                {
                    // PageUp changes page only when the caret is already at the very top: it loads
                    // the next older page and puts the caret at its end, so reading continues
                    // upward.
                    if (e.KeyCode == Keys.PageUp && textBox.SelectionStart == 0)
                    {
                        pageNo++;

                        textBox.Enabled = false;
                        if (writeLog())
                            textBox.SelectionStart = textBox.TextLength - 1;
                        textBox.Enabled = true;
                        textBox.Focus();

                        // Handled stops the text box from also processing the key.
                        e.Handled = true;
                    }
                    else if (e.KeyCode == Keys.PageDown && textBox.TextLength == textBox.SelectionStart)
                    {
                        // PageDown at the very end loads the next newer page and puts the caret at
                        // its start.
                        pageNo--;

                        textBox.Enabled = false;
                        if (writeLog())
                            textBox.SelectionStart = 0;
                        textBox.Enabled = true;
                        textBox.Focus();

                        e.Handled = true;
                    }
                };

                textBox.MouseDown += (sender, e) =>
                {
                    if (e.Button == MouseButtons.Left)
                    {
                        // A left press collapses the selection to the clicked character, so a
                        // click without dragging leaves an empty selection for the word expansion
                        // on release.
                        textBox.SelectionStart = textBox.GetCharIndexFromPosition(e.Location);
                        textBox.SelectionLength = 0;
                    }
                };
                textBox.MouseUp += (sender, e) =>
                {
                    textBox.Enabled = false;
                    try
                    {
                        if (e.Button == MouseButtons.Left && textBox.TextLength > 0)
                        {
                            if (textBox.SelectionLength == 0)
                            {
                                // Clicking a non-space character with no selection grows the
                                // selection to the word around it, bounded by spaces on the left
                                // and by spaces or line ends on the right.
                                if (textBox.TextLength > textBox.SelectionStart && textBox.Text[textBox.SelectionStart] != ' ')
                                {
                                    int start = textBox.SelectionStart;
                                    int len = 0;
                                    while (start > 0 && textBox.Text[start - 1] != ' ')
                                    {
                                        start--;
                                        textBox.SelectionStart--;
                                    }
                                    // The right edge stops one character short of the end of the
                                    // text.
                                    while (start + len < textBox.TextLength - 1 && textBox.Text[start + len] != ' ' && textBox.Text[start + len] != '\n')
                                    {
                                        len++;
                                    }
                                    textBox.Select(start, len);
                                }
                            }
                            if (textBox.SelectionLength > 0)
                            {
                                // Any non-empty selection, whether dragged or expanded, highlights
                                // all its occurrences.
                                doHighlight();
                            }
                        }
                        else if (e.Button == MouseButtons.Right && textBox.TextLength > 0)
                        {
                            string line = textBox.Lines[textBox.GetLineFromCharIndex(textBox.SelectionStart)];
                            // Reads the displayed line number from the clicked line's
                            // six-character prefix; shorter lines fall back to 1.
                            int callerLineNo = line.Length > 6 ? int.Parse(line.Substring(0, 6)) : 1;

                            // A right click toggles trace lines and reloads the current page,
                            // which discards the highlighting.
                            expandTrace = !expandTrace;
                            writeLog();

                            // Finds the first occurrence of the last highlighted text on or after
                            // the clicked line's number, so the view returns near the click even
                            // though lines were added or removed.
                            int start = 0;
                            while (true)
                            {
                                start = textBox.Find(preSelectedText, start, RichTextBoxFinds.None);
                                if (start < 0)
                                    break;
                                string wkLine = textBox.Lines[textBox.GetLineFromCharIndex(start)];
                                if (wkLine.Length <= 6)
                                    break;
                                int wkCallerLineNo = int.Parse(wkLine.Substring(0, 6));
                                if (callerLineNo <= wkCallerLineNo)
                                    break;
                                start++;
                            }
                            // doHighlight marks every occurrence again and restores the selection
                            // Find left behind, which is the match found above.
                            doHighlight();
                            int selectionStart = textBox.SelectionStart, selectionLength = textBox.SelectionLength;
                            textBox.SelectionStart = textBox.TextLength - 1;
                            textBox.ScrollToCaret();
                            textBox.Select(selectionStart, selectionLength);
                            textBox.ScrollToCaret();
                        }
                        else if (e.Button == MouseButtons.Middle)
                        {
                            // The middle button closes the viewer.
                            logForm.Close();
                        }
                    }
                    finally
                    {
                        // The box is re-enabled and refocused even if a step above throws.
                        textBox.Enabled = true;
                        textBox.Focus();
                    }
                };

                logForm.Controls.Add(textBox);
                logForm.ShowDialog();
            }
        }
    }
}
