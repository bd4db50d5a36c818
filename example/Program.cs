using System;
using System.Collections.Generic;
using System.IO;
using DradaRel;
using DradaRel.DBCtrl;

namespace Example
{
    /// <summary>
    /// Does the caller's part, as the program's screens do: imports SAM files into the hospital's
    /// database (Data\ beside this program), then prints the imported files and a few quality
    /// indicators of the newest month.
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.WriteLine("Usage: Example.exe HOSPITAL_CODE SAM_FILE [SAM_FILE ...]");
                Console.WriteLine("  SAM files are named HHHHHHHH_YYYYMM.LNN; paths use '\\' as on Windows.");
                return 1;
            }

            PatManager.HospitalCode = args[0];
            MDData md = new MDData();
            md.HospitalCode = args[0];
            md.InitializeField();

            for (int i = 1; i < args.Length; i++)
            {
                // Each of these would stop AddPatientScoreCal at a message box, which nobody can
                // close under xvfb-run, so they are checked first.
                string name = "", code = "", yearMonth = "";
                int ver = 0;
                if (!File.Exists(args[i]) || !md.CheckSamFile(args[i], ref name, ref code, ref yearMonth, ref ver)
                    || string.CompareOrdinal(yearMonth, "201911") < 0)
                {
                    Console.WriteLine(args[i] + ": not imported (missing, not named HHHHHHHH_YYYYMM.LNN, or before 201911)");
                    continue;
                }
                bool rightCode = true, existMonth = false;
                md.AddPatientScoreCal(args[i], ref rightCode, ref existMonth);
                Console.WriteLine(args[i] + ": " + (!rightCode ? "another hospital's file, not imported"
                    : existMonth ? "already imported" : "imported"));
            }

            // The graded table, which GetSAMFileList reads, is made by the first import.
            bool samTable = false, calTable = false;
            md.IsExistTableSAMAndPatScoreCal(args[0], ref samTable, ref calTable);
            List<string> files = calTable ? md.GetSAMFileList(args[0]) : new List<string>();
            Console.WriteLine();
            Console.WriteLine("Imported files: " + (files.Count == 0 ? "none" : string.Join(", ", files)));
            if (files.Count == 0)
                return 0;

            // strStartYearMonth (set by GetSAMFileList) is the newest month; the newest file gives its version.
            string ym = md.strStartYearMonth, year = ym.Substring(0, 4), month = ym.Substring(4, 2);
            string version = files[0].Substring(files[0].Length - 2);
            List<string>[] w = Lists(4), l = Lists(5), s = Lists(2), u = Lists(3);
            // Obese, terminal (both left out), lost 5% or more, compared.
            md.GetProprietyEstimate_WeightReduce(year, month, ref w[0], ref w[1], ref w[2], ref w[3]);
            // Three medical-need tiers (left out), stayed 181 days or more, the rest.
            md.GetProprietyEstimate_LongAdm(year, month, ref l[0], ref l[1], ref l[2], ref l[3], ref l[4]);
            // New bedsore, assessed in both months.
            md.GetProprietyEstimate_BedsoreNew(year, month, ref s[0], ref s[1]);
            // Bladder training, incontinent, incontinent without training.
            md.GetProprietyEstimate_UrineTrain(year, month, ref u[0], ref u[1], ref u[2]);
            List<tblProprietyEstimate> rows = new List<tblProprietyEstimate>
            {
                new tblProprietyEstimate(new PEClass_WeightReduce().Title, ym, w[2].Count + " / " + w[3].Count),
                new tblProprietyEstimate(new PEClass_LongAdm().Title, ym, l[3].Count + " / " + l[4].Count),
                new tblProprietyEstimate(new PEClass_BedsoreNew().Title, ym, s[0].Count + " / " + s[1].Count),
                new tblProprietyEstimate(new PEClass_Urine().Title, ym, u[0].Count + " / " + u[1].Count),
                new tblProprietyEstimate("등급 산출 환자 수 (GetViewPatScore, L" + version + ")", ym,
                    md.GetViewPatScore(year, month, version).Rows.Count.ToString()),
            };

            Console.WriteLine("Month " + ym + " (numerator / denominator):");
            foreach (tblProprietyEstimate row in rows)
                Console.WriteLine("  " + row.Month + "  " + row.Value.PadLeft(6) + "  " + row.Title);
            return 0;
        }

        private static List<string>[] Lists(int n)
        {
            List<string>[] lists = new List<string>[n];
            for (int i = 0; i < n; i++)
                lists[i] = new List<string>();
            return lists;
        }
    }
}
