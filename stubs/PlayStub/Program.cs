// Stand-in for the game executables (play*.exe) and for update.exe, which can't be had here: appends its
// own file name and arguments as one line to stub-run.log in its working directory, then ends.
using System;
using System.IO;
using System.Reflection;

namespace PlayStub
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            string name = Path.GetFileName(Assembly.GetEntryAssembly().Location);
            File.AppendAllText("stub-run.log", name + " " + string.Join(" ", args) + Environment.NewLine);
        }
    }
}
