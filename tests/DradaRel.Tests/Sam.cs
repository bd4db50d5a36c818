using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using DradaRel.DBCtrl;

namespace DradaRel.Tests
{
    /// <summary>
    /// Writes SAM files from ClassField's layout: each line is "090" and the record's fields at
    /// their byte widths (Encoding.Default), numbers zero-filled, a Double written x10.
    /// </summary>
    public static class Sam
    {
        public const string Code = "12345678";

        private static readonly ClassField layout = NewLayout();

        private static ClassField NewLayout()
        {
            ClassField f = new ClassField();
            f.MakeFieldString();
            return f;
        }

        /// <summary>n empty lists, for the ref list arguments of the indicator methods.</summary>
        public static List<string>[] Lists(int n)
        {
            List<string>[] lists = new List<string>[n];
            for (int i = 0; i < n; i++)
                lists[i] = new List<string>();
            return lists;
        }

        /// <summary>One resident: ordinary values, then the given "field=value" pairs.</summary>
        public static Dictionary<string, string> Resident(string name, string resident, params string[] fields)
        {
            Dictionary<string, string> r = new Dictionary<string, string>
            {
                { "pat_md_institution", Code },
                { "pat_patient_name", name },
                { "pat_patient_resident", resident },
                { "pat_behos_date", "20190601" },
                { "pat_first_date", "20190601" },
                { "pat_score_div", "1" },
                { "pat_write_date", "20190601" },
            };
            foreach (string pair in fields)
            {
                int eq = pair.IndexOf('=');
                r[pair.Substring(0, eq)] = pair.Substring(eq + 1);
            }
            return r;
        }

        /// <summary>The record of one line, without "090".</summary>
        public static string Record(Dictionary<string, string> resident)
        {
            StringBuilder line = new StringBuilder();
            // Fields 206 to 210 (AR) and 211 (file name) are not in the file.
            for (int i = 0; i < layout.listInfoField_SAM.Count - 6; i++)
            {
                string[] field = layout.listInfoField_SAM[i];
                int width = Convert.ToInt32(field[3]);
                string type = field[2].ToUpper();
                string value;
                if (!resident.TryGetValue(field[1], out value))
                    value = type == "STRING" ? (width == 1 ? "0" : "") : "0";
                if (type == "DOUBLE")
                    value = ((long)Math.Round(double.Parse(value, System.Globalization.CultureInfo.InvariantCulture) * 10)).ToString();
                if (type != "STRING")
                    value = value.PadLeft(width, '0');
                byte[] bytes = Encoding.Default.GetBytes(value);
                if (bytes.Length > width)
                    throw new ArgumentException(field[1] + " is wider than " + width + " bytes: " + value);
                line.Append(value).Append(' ', width - bytes.Length);
            }
            return line.ToString();
        }

        /// <summary>Writes dir\CODE_YYYYMM.Lvv and returns its path in the program's form (with '\').</summary>
        public static string Write(string dir, string yyyymm, int version, params Dictionary<string, string>[] residents)
        {
            return WriteNamed(dir, Code + "_" + yyyymm + ".L" + version.ToString("00"), residents);
        }

        public static string WriteNamed(string dir, string fileName, params Dictionary<string, string>[] residents)
        {
            StringBuilder lines = new StringBuilder();
            foreach (Dictionary<string, string> r in residents)
                lines.Append("090").Append(Record(r)).Append("\r\n");
            // Without the byte-order mark File.WriteAllLines would put first.
            File.WriteAllBytes(Path.Combine(dir, fileName), Encoding.Default.GetBytes(lines.ToString()));
            return dir + "\\" + fileName;
        }
    }

    /// <summary>A fresh folder with the hospital's database opened by InitializeField, as the program does.</summary>
    public class Db : IDisposable
    {
        public readonly string Dir;
        public readonly MDData Md;

        public Db()
        {
            Dir = Path.Combine(Path.GetTempPath(), "dradarel-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Dir);
            PatManager.HospitalCode = Sam.Code;
            Md = Open();
        }

        /// <summary>A new MDData over this folder's database.</summary>
        public MDData Open()
        {
            MDData md = new MDData();
            md.HospitalCode = Sam.Code;
            md.DBFilePath = Dir + "\\Data\\";
            md.InitializeField();
            return md;
        }

        /// <summary>Imports SAM files with AddPatientScoreCal; returns the two flags of the last one.</summary>
        public bool[] Import(params string[] files)
        {
            bool right = true, exist = false;
            foreach (string f in files)
            {
                right = true;
                exist = false;
                Md.AddPatientScoreCal(f, ref right, ref exist);
            }
            return new[] { right, exist };
        }

        public void Dispose()
        {
            try { Directory.Delete(Dir, true); } catch (IOException) { }
        }
    }
}
