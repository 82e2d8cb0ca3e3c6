/*
 * Walks a folder tree recursively, either collecting files by exact name or by search pattern, or
 * finding subfolders the current user cannot write to. Each method adds to a caller-supplied
 * collection that the whole recursion shares, and does nothing when that collection is null. Only
 * subfolders of the given root are visited, so files sitting directly in root are never examined.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;

namespace Lanlavik.Zenrolin.Common
{
    public static class FileHelper
    {
        public static void DirSearch(string root, Collection<string> wordsToSearch, ICollection<FileInfo> result)
        {
            if (result != null)
            {
                string[] subdirs = Directory.GetDirectories(root);
                foreach (string dir in subdirs)
                {
                    try
                    {
                        foreach (var file in Directory.EnumerateFiles(dir))
                        {
                            var info = new FileInfo(file);
                            // Names are compared ordinally, so case must match exactly: TEST.txt
                            // does not match test.txt.
                            if (wordsToSearch.Any(f => string.Equals(f, info.Name)))
                            {
                                result.Add(info);
                            }
                        }
                    }
                    catch (UnauthorizedAccessException)
                    {
                        // A subfolder whose files cannot be listed is skipped together with
                        // everything beneath it.
                        continue;
                    }
                    DirSearch(dir, wordsToSearch, result);
                }
            }
        }

        public static void DirSearch(string root, string wordToSearch, ICollection<FileInfo> result)
        {
            if (result != null)
            {
                string[] subdirs = Directory.GetDirectories(root);
                FileInfo currentFile;
                foreach (string dir in subdirs)
                {
                    try
                    {
                        // wordToSearch is used as a search pattern, so wildcards work: *.dat
                        // collects every .dat file in each subfolder.
                        foreach (var file in Directory.EnumerateFiles(dir, wordToSearch, SearchOption.TopDirectoryOnly))
                        {
                            currentFile = new FileInfo(file);
                            result.Add(currentFile);
                        }
                    }
                    catch (UnauthorizedAccessException)
                    {
                        continue;
                    }
                    DirSearch(dir, wordToSearch, result);
                }
            }
        }

        public static void CheckDirectoryAccess(string root, ICollection<DirectoryInfo> result)
        {
            if (result != null)
            {
                string[] subdirs = Directory.GetDirectories(root);
                foreach (string dir in subdirs)
                {
                    try
                    {
                        // Reading the access list and creating a throwaway file both raise
                        // UnauthorizedAccessException when access is lacking, and DeleteOnClose
                        // removes the file once the stream closes.
                        Directory.GetAccessControl(dir);
                        using (var stream = File.Create(Path.Combine(dir, "TEST.txt"), 64, FileOptions.DeleteOnClose))
                        {
                            stream.Dispose();
                        }
                        CheckDirectoryAccess(dir, result);
                    }
                    catch (UnauthorizedAccessException)
                    {
                        // A denied folder is recorded and not descended into; other exceptions,
                        // such as IOException, reach the caller.
                        result.Add(new DirectoryInfo(dir));
                    }
                }
            }
        }
    }
}
