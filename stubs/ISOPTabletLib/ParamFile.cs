// Replacement of the maker's ISOPTabletLib (stand-in, not the original library): a key=value settings file.
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace ISOPTabletLib
{
    public class ParamFile
    {
        private string Folder;
        private string FilePath;
        private List<IniParam> Params = new List<IniParam>();

        public ParamFile(string Folder)
        {
            this.Folder = Folder;
        }

        public void Add(IniParam Param)
        {
            Params.Add(Param);
        }

        // key=value の行を読み、追加済みの設定に入れる。ファイルが無ければ既定値のまま。
        public void ReadParamFile(string FileName)
        {
            FilePath = Path.Combine(Folder, FileName);
            if (!File.Exists(FilePath)) return;
            foreach (string line in File.ReadAllLines(FilePath, Encoding.UTF8))
            {
                int eq = line.IndexOf('=');
                if (line.StartsWith(";") || eq < 0) continue;
                string key = line.Substring(0, eq).Trim();
                foreach (IniParam p in Params)
                    if (p.Key == key) p.Value = line.Substring(eq + 1).Trim();
            }
        }

        // 読んだファイルに全ての設定を書き戻す
        public void PutParamFile()
        {
            StringBuilder sb = new StringBuilder();
            foreach (IniParam p in Params)
            {
                if (!string.IsNullOrEmpty(p.Comment)) sb.AppendLine(";" + p.Comment);
                sb.AppendLine(p.Key + "=" + p.Value);
            }
            File.WriteAllText(FilePath, sb.ToString(), Encoding.UTF8);
        }
    }
}
