/*
 * Helper extensions for the WinForms UI, configuration values and text handling. Status label
 * helpers colour and fill a ToolStripStatusLabel, and binding helpers move a BindingSource to a
 * JobSettings item. Parameter helpers build a command line and a parallel display string in one
 * pass. Error-message helpers pull row numbers out of a message and mark the matching lines in a
 * list.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Iris.BatchJobs
{
    public static class Extensions
    {
        public static void ShowMessage(this ToolStripStatusLabel dest, string Message, MessageType MsgType)
        {
            // A MessageType outside the four cases keeps the label's current colours but still
            // sets the text.
            switch (MsgType)
            {
                case MessageType.None:
                    dest.BackColor = SystemColors.Control;
                    dest.ForeColor = Color.Black;
                    break;
                case MessageType.Info:
                    dest.BackColor = Color.DarkGreen;
                    dest.ForeColor = Color.White;
                    break;
                case MessageType.Warning:
                    dest.BackColor = Color.Yellow;
                    dest.ForeColor = Color.Black;
                    break;
                case MessageType.Error:
                    dest.BackColor = Color.DarkRed;
                    dest.ForeColor = Color.White;
                    break;
            }
            dest.Text = Message;
            // The tooltip repeats the text so a message cut off by the label width can still be
            // read.
            dest.ToolTipText = Message;
        }

        public static void ClearMessage(this ToolStripStatusLabel dest)
        {
            dest.ShowMessage(string.Empty, MessageType.None);
        }

        public static void RefreshSelectedTabImageIndex(this TabControl sender)
        {
            foreach (TabPage tp in sender.TabPages)
            {
                // The selected tab gets image 0 and every other tab image 1, so this must be
                // called again after each selection change.
                tp.ImageIndex = sender.SelectedTab == tp ? 0 : 1;
            }
        }
        public static string EmptyIfNull(this object value)
        {
            if (value == null)
            {
                return string.Empty;
            }
            else
            {
                return value.ToString();
            }
        }

        public static bool ContainsText(this string obj)
        {
            return !string.IsNullOrEmpty(obj);
        }


        public static bool IsValidEmail(this string obj)
        {
            // A null or empty address counts as valid, so an optional field passes.
            if (string.IsNullOrEmpty(obj)) return true;

            // Accepts a quoted or dotted-atom local part, then a domain that is either a bracketed
            // four-part dotted number or dotted labels ending in a 2 to 17 character suffix; case
            // is ignored.
            const string strRegex = @"^(?("")(""[^""]+?""@)|(([0-9a-z]((\.(?!\.))|[-!#\$%&'\*\+/=\?\^`\{\}\|~\w])*)(?<=[0-9a-z])@))(?(\[)(\[(\d{1,3}\.){3}\d{1,3}\])|(([0-9a-z][-\w]*[0-9a-z]*\.)+[a-z0-9]{2,17}))$";
            return Regex.IsMatch(obj, strRegex, RegexOptions.IgnoreCase);

        }

        public static bool IsValidEmails(this string[] obj)
        {
            // Each entry is trimmed before checking, so a list split on commas may keep its
            // spaces; an empty array returns true.
            foreach (string email in obj)
            {
                if (!email.Trim().IsValidEmail())
                {
                    return false;
                }
            }
            return true;
        }

        public static bool MakeCurrent(this BindingSource bs, JobSettings _job)
        {
            int idx = bs.IndexOf(_job);
            // When the job isn't in the list, the position stays where it was and false is
            // returned.
            if (idx > -1)
            {
                bs.Position = idx;
                return true;
            }
            return false;
        }

        public static bool MakeCurrent(this BindingSource bs, string _jobName)
        {
            // Looks the job up by name in the configured job list, then moves to it through the
            // JobSettings overload.
            JobSettings job = BatchJobsSettings.JoblistOptions.JobList[_jobName];
            return bs.MakeCurrent(job);
        }

        public static JobSettings CurrentJob(this BindingSource bs)
        {
            // An empty list returns null rather than casting Current.
            if (bs.Count == 0) return null;
            return (JobSettings)bs.Current;
        }
        public static void EnableTab(this TabPage page, bool enable)
        {
            // Only the page's direct child controls are switched.
            foreach (Control ctrl in page.Controls)
            {
                if (ctrl != null)
                {
                    ctrl.Enabled = enable;
                }
            }
        }

        public static void AppendEx(this StringBuilder _dest, string _text, StringBuilder _info)
        {
            _dest.Append(_text);
            _info.Append(_text);
        }

        public static void AppendParams(this StringBuilder _dest, string _paramname, string _param)
        {
            AppendParams(_dest, _paramname, _param, null, string.Empty);
        }

        public static void AppendParams(this StringBuilder _dest, string _paramname, string _param, StringBuilder _info)
        {
            AppendParams(_dest, _paramname, _param, _info, string.Empty);
        }
        /// <summary>
        /// An empty or null parameter value writes nothing to either builder. Otherwise dest gets "
        /// {name}{value} ", e.g. name "-u:" and value "bob" give " -u:bob ", and info gets the
        /// same, except that a non-empty infotext takes the place of the value there.
        /// </summary>
        public static void AppendParams(this StringBuilder _dest, string _paramname, string _param, StringBuilder _info, string _infotext)
        {
            if (!string.IsNullOrEmpty(_param))
            {
                _dest.AppendFormat(" {0}{1} ", _paramname, _param);

                if (_info != null)
                {
                    string senddata = string.IsNullOrEmpty(_infotext) ? _param : _infotext;
                    _info.AppendFormat(" {0}{1} ", _paramname, senddata);

                }
            }
        }


        public static string ElapsedTimeText(this DateTime obj)
        {
            // Only calendar dates are compared, so 23:50 yesterday is one day ago even when just
            // minutes have passed.
            TimeSpan ts = DateTime.Now.Date - obj.Date;

            if (ts.Days == 0)
            {
                return string.Format("Today at {0}", obj.ToShortTimeString());
            }
            else if (ts.Days == 1)
            {
                return string.Format("Yesterday at {0}", obj.ToShortTimeString());
            }
            else if (ts.Days < 31)
            {
                return string.Format("{0} days ago", ts.Days);
            }
            else if (ts.Days > 3650)
            {
                return string.Empty;
            }
            else if (ts.Days > 31)
            {
                return "More than a month ago";
            }
            else
            {
                return string.Format("{0} {1}", obj.ToShortDateString(), obj.ToShortTimeString());
            }

        }

        public static string ToShortDateAndTimeString(this DateTime obj)
        {
            return obj.ToShortDateString() + " " + obj.ToShortTimeString();
        }

        /// <summary>
        /// Replaces each "{Name}" with the text of source's public instance property Name, e.g.
        /// "{JobName} done" gives "Import done". A name source lacks stays as written; a null value
        /// gives an empty string.
        /// </summary>
        public static string Inject(this string format, object source)
        {
            return Regex.Replace(format, @"\{(\w+)\}", match =>
            {
                // The lookup uses the runtime type of source, so properties of a derived class can
                // be injected.
                var property = source.GetType().GetProperty(match.Groups[1].Value, BindingFlags.Public | BindingFlags.Instance);
                // Indexed properties are left as written, since they cannot be read without index
                // arguments.
                if (property == null || property.GetIndexParameters().Length > 0)
                {
                    return match.Value;
                }
                return property.GetValue(source, null).EmptyIfNull();
            });
        }

        public static List<int> RetrieveRowsFromErrorMessage(this string ErrorMessage)
        {
            List<int> result = new List<int>();
            // Splitting on CR and LF separately leaves empty entries for CRLF breaks; those fail
            // the prefix test and are skipped.
            string[] lines = ErrorMessage.Split(new[] { '\r', '\n' });
            int row;
            foreach (string item in lines)
            {
                if (item.StartsWith("Row "))
                {
                    string[] words = item.Split(' ');
                    if (words.Length >= 2)
                    {
                        // The second space-separated word must be a bare integer, e.g. "Row 7 bad
                        // date" adds 7, while "Row 7:" adds nothing.
                        if (int.TryParse(words[1], out row))
                        {
                            result.Add(row);
                        }
                    }
                }
            }
            return result;
        }

        public static void PrefixLines(this List<string> obj, List<int> rows)
        {
            PrefixLines(obj, rows, "#");
        }

        public static void PrefixLines(this List<string> obj, List<int> rows, string prefix)
        {
            // Rows are zero-based list indexes; a row listed twice gets the prefix twice.
            foreach (int row in rows)
            {
                // Rows processed before an out-of-range one stay prefixed when the exception is
                // thrown.
                if (row > obj.Count - 1)
                {
                    throw new IndexOutOfRangeException(string.Format("PrefixLines({0})[{1}]", obj.Count, row));
                }
                obj[row] = prefix + obj[row];
            }
        }
    }
}
