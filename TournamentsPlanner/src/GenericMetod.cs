/*
 * Static helpers used by the forms: a timestamp string, conversion of a typed collection to a
 * DataTable, placement of text inside a rectangle for drawing, the case-insensitive prefix test
 * behind the player search, and an error message box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq.Expressions;
using System.Windows;
using System.Drawing;

namespace TournamentsPlanner {
    public static class GenericMetod {
        /// <summary>
        /// Fixed-width digits from the year down to ten-thousandths of a second, so stamps compare
        /// in time order as plain strings.
        /// </summary>
        public static string GetTimeStamp { get { return DateTime.Now.ToString("yyyyMMddHHmmssffff"); } }
        /// @brief Конвертирует коллекцию в DataTable
        public static DataTable ToDataTable<T>(IEnumerable<T> data) {
            // Only browsable properties become columns, in descriptor order; the row loop applies
            // the same filter so each value lands in its own column.
            PropertyDescriptorCollection props = TypeDescriptor.GetProperties(typeof(T));
            DataTable table = new DataTable();
            int browsableCount = 0;
            for (int i = 0; i < props.Count; i++) {
                PropertyDescriptor prop = props[i];
                if (prop.IsBrowsable) {
                    table.Columns.Add(prop.Name, prop.PropertyType);
                    browsableCount++;
                }
            }
            // One buffer is refilled for each item, and each Rows.Add builds a new row from its
            // current contents; an empty collection gives a table with columns and no rows.
            object[] values = new object[browsableCount];
            foreach (T item in data) {
                int j = 0;
                for (int i = 0; i < props.Count; i++) {
                    if (props[i].IsBrowsable) {
                        values[j] = props[i].GetValue(item);
                        j++;
                    }
                }
                table.Rows.Add(values);
            }
            return table;
        }

        internal static Point CenterText(Font drawFont, Graphics graphics, string text, Rectangle rect, bool isVerticalCenter, bool isHorisontalCenter) {
            var stringSize = graphics.MeasureString(text, drawFont);
            var point = new Point{ X = rect.X + (rect.Width - (int)stringSize.Width)/2 };
            if (isHorisontalCenter) {
                // Example: rect X 10 and width 100 with text 40 wide gives X = 10 + 30 = 40;
                // measured sizes are truncated to int first.
                point.X = rect.X + (rect.Width - (int)stringSize.Width) / 2;
            } else {
                point.X = rect.X;
            }
            if (isVerticalCenter) {
                point.Y = rect.Y + (rect.Height - (int)stringSize.Height)/2;
            }
            else {
                point.Y = rect.Y;
            }
            return point;
        }

        internal static Point CenterResultText(Font drawFont, Graphics graphics, string text, Rectangle rect) {
            // Raises the top so the text ends at the rectangle's bottom: Y 0, height 50 and text
            // 14 high give Y 36; rect is a struct copy, so the caller's rectangle is unchanged.
            rect.Y = rect.Bottom - (int)graphics.MeasureString(text, drawFont).Height;
            return CenterText(drawFont, graphics, text, rect, false, true);
        }

        /// <summary>
        /// A prefix test: true when text starts with prefix, ignoring case. An empty prefix always
        /// matches; a null argument throws.
        /// </summary>
        internal static bool StartsWithIgnoringCase(string text, string prefix) {
            // Both sides are lowered before comparing character by character, so "AbCd" with "abc"
            // passes and "Ab" with "abc" fails the length check.
            text = text.ToLower();
            prefix = prefix.ToLower();
            if (text.Length < prefix.Length) return false;
            for(var i = 0; i < prefix.Length; i++) {
                if (text[i] != prefix[i]) return false;
            }
            return true;
        }

        internal static void ErrorMessage(string message, string functionName) {
            // Shows a modal error box captioned with the calling function's name.
            System.Windows.Forms.MessageBox.Show(message, functionName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
        }
    }
}
