/*
 * Keeps a newest-first list of picked colors, backed by a tab-separated text file in the local
 * application data folder. The constructor rebuilds the list from that file. Add puts the record
 * at the front of the list and appends it as a line at the end of the file, so the file stays
 * oldest-first while the list is newest-first. Each line holds the time, X, Y and the hex text of
 * the color.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;

namespace SaaS.OfficialWebSite.ColorPicker
{
    /// <summary>取色历史记录，保存在本地应用数据目录的文本文件中。</summary>
    internal sealed class ColorHistory
    {
        /// <summary>记录文件中的时间格式。</summary>
        private const string TimeFormat = "yyyy-MM-dd HH:mm:ss";

        /// <summary>记录列表，最新的在前。</summary>
        private readonly List<ColorPickRecord> _records = new List<ColorPickRecord>();
        /// <summary>记录文件路径。</summary>
        private readonly string _filePath;

        /// <summary>读取已保存的取色记录。</summary>
        public ColorHistory()
        {
            _filePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "ColorPicker", "history.txt");
            if (!File.Exists(_filePath))
            {
                return;
            }

            // 每行一条记录：时间、X、Y、颜色
            foreach (string line in File.ReadAllLines(_filePath))
            {
                string[] parts = line.Split('\t');
                // Only lines with exactly four tab-separated fields are read; any other line is
                // skipped.
                if (parts.Length != 4)
                {
                    continue;
                }

                // Inserting at index 0 reverses the file order, so the last line read, which is
                // the most recent append, ends up first.
                _records.Insert(0, new ColorPickRecord
                {
                    PickedAt = DateTime.ParseExact(parts[0], TimeFormat, CultureInfo.InvariantCulture),
                    ScreenPoint = new Point(int.Parse(parts[1], CultureInfo.InvariantCulture), int.Parse(parts[2], CultureInfo.InvariantCulture)),
                    Color = ColorTranslator.FromHtml(parts[3])
                });
            }
        }

        /// <summary>全部记录，最新的在前。</summary>
        public IList<ColorPickRecord> Records
        {
            // Returns a read-only wrapper, so callers can change the list only through Add.
            get { return _records.AsReadOnly(); }
        }

        /// <summary>记录数。</summary>
        public int Count
        {
            get { return _records.Count; }
        }

        /// <summary>添加一条记录并保存。</summary>
        public void Add(ColorPickRecord record)
        {
            _records.Insert(0, record);
            // The folder is created here because the constructor returns without creating anything
            // when the file is missing.
            Directory.CreateDirectory(Path.GetDirectoryName(_filePath));
            // Uses the same time format and invariant culture that the constructor parses with, so
            // times and coordinates written here read back unchanged.
            File.AppendAllText(_filePath, string.Format(CultureInfo.InvariantCulture, "{0}\t{1}\t{2}\t{3}{4}",
                record.PickedAt.ToString(TimeFormat, CultureInfo.InvariantCulture), record.ScreenPoint.X, record.ScreenPoint.Y, record.HexText, Environment.NewLine));
        }
    }
}
