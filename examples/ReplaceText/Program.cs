/*
 * Command-line tool that rewrites, in place, every file under a folder matching a pattern,
 * applying text replacements to each line. Every argument pair from the third argument on goes
 * into one ReplaceFilter, which a FilterController runs over each file's lines before they are
 * written back.
 */
using System;
using System.Collections.Generic;
using CommonUtil;

namespace ReplaceText
{
    /// <summary>
    /// 替换目录下匹配文件中的文本
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            if (args.Length < 4)
            {
                Console.WriteLine("usage: ReplaceText FOLDER PATTERN OLD NEW [OLD NEW]...");
                return;
            }

            ReplaceFilter replaceFilter = new ReplaceFilter();
            // Steps two at a time over OLD NEW pairs; an unpaired last argument is ignored because
            // i + 1 must still be a valid index.
            for (int i = 2; i + 1 < args.Length; i += 2)
                replaceFilter.Add(args[i], args[i + 1]);

            FilterController controller = new FilterController();
            controller.addFilter(replaceFilter);

            foreach (string file in FileUtil.GetFiles(args[0], args[1]))
            {
                FilterController.CurrProcessFile = file;
                List<string> lines = FileUtil.ReadFile(file);
                controller.DoFilter(lines);
                // DoFilter changes the list in place, so the same list now holds the replaced
                // lines that get written back.
                FileUtil.WriteFile(file, lines);
                Console.WriteLine(file);
            }
        }
    }
}
