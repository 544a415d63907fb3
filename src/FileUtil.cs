/*
 * Reads and writes text files line by line, collects file paths by recursive search, and writes a
 * GBK batch file. The pattern-array GetFiles calls the single-pattern GetFiles once per pattern.
 * That overload seeds a list and lets the private FindFile recursion fill it. ReadFile and
 * WriteFile use the UTF-8 default of File.OpenText and File.CreateText, while WriteBatFile
 * registers the code-page provider so GBK can be resolved.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;

namespace CommonUtil
{
    /// <summary>
    /// 文件处理
    /// </summary>
    public class FileUtil
    {
        /// <summary>
        /// 读取文件
        /// </summary>
        /// <param name="filePath"></param>
        public static List<string> ReadFile(string filePath)
        {
            // Lines are stored without terminators; an empty file yields an empty list.
            List<string> lines = new List<string>();
            using (TextReader tr = System.IO.File.OpenText(filePath))
            {
                string sLine = null;
                while ((sLine = tr.ReadLine()) != null)
                {
                    lines.Add(sLine);
                }
                tr.Close();
            }

            return lines;
        }

        /// <summary>
        /// 写文件
        /// </summary>
        /// <param name="filePath"></param>
        public static void WriteFile(string filePath, List<string> lines)
        {
            // CreateText truncates an existing file, and every entry, including the last, is
            // followed by a line break.
            using (TextWriter tw = File.CreateText(filePath))
            {
                foreach (string line in lines)
                    tw.WriteLine(line);

                tw.Close();
            }
        }

        #region Private

        /// <summary>
        /// 查找某个目录中符合条件的文件，如果该目录有子目录，就依次递归查找它的子目录
        /// </summary>
        /// <param name="dirPath">要查找的目录名</param>
        /// <param name="extension">要查找的文件名</param>
        /// <param name="fileList">存储找到的文件名字符串的List集合</param>
        private static void FindFile(string dirPath, string extension, List<string> fileList)
        {
            // Traversal is depth-first: subdirectories are searched before the current directory's
            // own files are added, so deeper paths come first.
            DirectoryInfo dir = new DirectoryInfo(dirPath);
            // An exception is printed and ends only this call; paths already added stay, and
            // because each recursive call has its own try, one unreadable subdirectory does not
            // stop its siblings.
            try
            {
                //查找子目录
                DirectoryInfo[] directories = dir.GetDirectories();
                foreach (DirectoryInfo directory in directories)
                {
                    string strDirName = Path.Combine(dirPath, directory.ToString());
                    //对子目录调用FindFile方法进行递归
                    FindFile(strDirName, extension, fileList);
                }

                //查找文件
                FileInfo[] files = dir.GetFiles(extension);
                foreach (FileInfo file in files)
                {
                    fileList.Add(file.FullName);
                }
            }
            catch (System.Exception ex)
            {
                System.Console.WriteLine(ex);
            }
        }

      
        #endregion

        /// <summary>
        /// 获取目录中的文件
        /// </summary>
        /// <param name="dir"></param>
        /// <param name="extension">*.*</param>
        /// <returns></returns>
        public static string[] GetFiles(string dir, string extension)
        {
            // extension is a search pattern for DirectoryInfo.GetFiles, such as *.cs or *.*, not a
            // bare extension.
            List<string> fileList = new List<string>();
            FindFile(dir, extension, fileList);

            return fileList.ToArray();
        }

        /// <summary>
        /// 获取目录下所有对应文件类型的文件。extension类型如：*.cs，*.txt等等
        /// </summary>
        /// <param name="dir"></param>
        /// <param name="extensions"></param>
        /// <returns></returns>
        public static string[] GetFiles(string dir, string[] extensions)
        {
            List<string> fileList = new List<string>();

            // Results are concatenated pattern by pattern, so all *.cs paths precede all *.txt
            // paths; a file matching two patterns appears twice.
            foreach (string extension in extensions)
            {
                string[] files = GetFiles(dir, extension);
                fileList.AddRange(files);
            }

            return fileList.ToArray();
        }

        /// <summary>
        /// 是否为cs文件
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static bool isFile(string filePath)
        {
            // Lowercasing makes the check case-insensitive: Main.CS gives true, main.csx gives
            // false.
            string lowFile = filePath.ToLower();
            return lowFile.EndsWith(".cs");
        }

        /// <summary>
        /// 写bat文件
        /// </summary>
        /// <param name="list"></param>
        /// <param name="batFile"></param>
        public static void WriteBatFile(List<string> list, string batFile)
        {
            //utf-8下没法实现bat脚本
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            // On .NET Core, GBK resolves only after the provider registration above.
            Encoding encoding = System.Text.Encoding.GetEncoding("GBK");
            // FileMode.Create overwrites an existing batch file.
            using (StreamWriter sw = new StreamWriter(new FileStream(batFile, FileMode.Create, FileAccess.Write), encoding))
            {
                foreach (string f in list)
                {
                    sw.Write(GetGBKString(f, encoding));
                    sw.WriteLine();
                }
                sw.Close();
            }
        }

        static string GetGBKString(string str, Encoding encoding)
        {
            // The text is converted to bytes with the given encoding and then read back with it,
            // so characters that it cannot encode are replaced.
            byte[] arr = encoding.GetBytes(str);
            return encoding.GetString(arr);
        }

    }
}
