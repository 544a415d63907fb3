/*
 * xUnit tests that check FileUtil against real files in a temporary directory. xUnit builds a new
 * class instance for each test, so each test gets its own directory from the field initializer,
 * and Dispose deletes it recursively afterwards. The tests fix line splitting, overwrite
 * behaviour, listing order and duplicates, the GBK batch output and the .cs name check.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using CommonUtil;
using Xunit;

namespace CommonUtil.Tests
{
    public class FileUtilTests : IDisposable
    {
        string dir = Directory.CreateTempSubdirectory("CommonUtil").FullName;

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        string MakeFile(string name)
        {
            string path = Path.Combine(dir, name);
            // Creates missing parent folders such as sub/deeper so nested test files can be
            // written.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, "");
            return path;
        }

        [Fact]
        public void ReadFileReturnsLinesWithoutEndings()
        {
            string path = Path.Combine(dir, "in.txt");
            // Mixes \r\n and \n and leaves no final newline, showing that both endings are
            // stripped and the last line is still returned.
            File.WriteAllText(path, "第一行\r\nsecond\nthird");

            Assert.Equal(new List<string> { "第一行", "second", "third" }, FileUtil.ReadFile(path));
        }

        [Fact]
        public void WriteFileOverwritesWithNewLines()
        {
            string path = Path.Combine(dir, "out.txt");
            // The old content is longer than the new output, so leftover bytes would show if the
            // file were not truncated.
            File.WriteAllText(path, "a much longer text that was here before");

            FileUtil.WriteFile(path, new List<string> { "one", "二" });

            Assert.Equal("one" + Environment.NewLine + "二" + Environment.NewLine, File.ReadAllText(path));
        }

        [Fact]
        public void GetFilesListsSubfoldersFirstWithFullPaths()
        {
            string top = MakeFile("top.txt");
            MakeFile("top.md");
            string inner = MakeFile(Path.Combine("sub", "inner.txt"));
            string deep = MakeFile(Path.Combine("sub", "deeper", "deep.txt"));

            // Expected order is sub/deeper/deep.txt, then sub/inner.txt, then top.txt; top.md is
            // left out by the pattern.
            Assert.Equal(new[] { deep, inner, top }, FileUtil.GetFiles(dir, "*.txt"));
        }

        [Fact]
        public void GetFilesOfMissingFolderIsEmpty()
        {
            Assert.Empty(FileUtil.GetFiles(Path.Combine(dir, "missing"), "*.*"));
        }

        [Fact]
        public void GetFilesRunsEachPatternInOrder()
        {
            string cs = MakeFile("a.cs");
            string txt = MakeFile("b.txt");

            // b.txt appears twice because each pattern is searched separately and the results are
            // joined without removing duplicates.
            Assert.Equal(new[] { txt, cs, txt }, FileUtil.GetFiles(dir, new[] { "*.txt", "*.cs", "b.*" }));
        }

        [Fact]
        public void WriteBatFileWritesGbk()
        {
            string path = Path.Combine(dir, "run.bat");
            File.WriteAllText(path, "a much longer text that was here before, longer than the lines");

            FileUtil.WriteBatFile(new List<string> { "@echo off", "cd /d C:\\目录\\中文" }, path);

            // The bytes are decoded with code page 936, so the Chinese path only matches if it was
            // written in that encoding.
            Assert.Equal("@echo off" + Environment.NewLine + "cd /d C:\\目录\\中文" + Environment.NewLine,
                Encoding.GetEncoding(936).GetString(File.ReadAllBytes(path)));
        }

        [Fact]
        public void IsFileTellsCsFilesByName()
        {
            // Upper-case .CS passes, and a.cs.bak fails, so only the final extension counts and
            // case is ignored.
            Assert.True(FileUtil.isFile("Main.CS"));
            Assert.False(FileUtil.isFile("notes.txt"));
            Assert.False(FileUtil.isFile("a.cs.bak"));
        }
    }
}
