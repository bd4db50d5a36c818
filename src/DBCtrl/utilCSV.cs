using System.Collections.Generic;
using System.IO;

namespace DradaRel.DBCtrl
{
    /// <summary>
    /// CSV 파일을 읽어 행마다 쉼표로 나눈 필드를 돌려준다.
    /// </summary>
    public class utilCSV
    {
        public List<string[]> LoadFromCSVFile(string fileName)
        {
            List<string[]> rows = new List<string[]>();
            foreach (string line in File.ReadAllLines(fileName))
                rows.Add(line.Split(','));
            return rows;
        }
    }
}
