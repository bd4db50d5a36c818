using System;
using System.IO;

namespace DradaRel
{
    /// <summary>
    /// 진행 기록을 파일에 한 줄씩 덧붙인다.
    /// </summary>
    public static class FileLog
    {
        public static void write(string fileName, params object[] values)
        {
            File.AppendAllText(fileName, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\t" + string.Join("\t", values) + Environment.NewLine);
        }
    }
}
