using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace PBS.Tests
{
    /// <summary>
    /// Update.exe in a patch folder laid out by 008_Update/lay-out-patch.sh, over a temporary install
    /// root. It runs as a child process without MONO_IOMAP (its Windows paths resolve through the
    /// folder's links); its message boxes are answered with xdotool under Xvfb, and Mono's call trace
    /// of MessageBox.Show tells which message it showed.
    /// </summary>
    public class UpdateTests
    {
        private static readonly string[] Files = { "PBS_COMInterface.dll", "PBS_DBMove.exe", "PBS_EachCOM.dll", "TorreVan.dll", "PBS_NoticeDeposit.dll", "PBS_NoticePaid.dll", "PBS_Transfer.dll" };
        private const string Title = "^PBS ANSER Office2016";
        private static readonly string Repo = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(UpdateTests).Assembly.Location), "../.."));
        private static readonly string Work = Path.Combine(Repo, "tests/out/update");
        private static readonly string Root = Path.Combine(Work, "OBVATRO_PBS/FB/ANSER");
        private static readonly string Patch = Path.Combine(Work, "patch");

        [Fact]
        public void PatchReplacesTheSevenFilesOfAnInstalledVersion104()
        {
            LayOut("10.4.0.0");
            Assert.Equal("パッチは正常に終了しました。", RunAnsweringYes());
            foreach (string file in Files)
            {
                Assert.Equal("new " + file, File.ReadAllText(Path.Combine(Root, "System", file)));
            }
        }

        [Fact]
        public void PatchRefusesAnotherInstalledVersion()
        {
            LayOut("10.2.0.0");
            Assert.Equal("インストールされているANSERのバージョンには実行できません。", RunAnsweringYes());
            foreach (string file in Files)
            {
                Assert.Equal("old " + file, File.ReadAllText(Path.Combine(Root, "System", file)));
            }
        }

        /// <summary>
        /// An installed System folder (old files, PBSANSER.exe of the given file version) and a patch
        /// folder laid out by the script from a built folder whose seven binaries say "new".
        /// </summary>
        private static void LayOut(string installedVersion)
        {
            Tool("rm", "-rf " + Work, 10);
            string built = Path.Combine(Work, "built");
            Directory.CreateDirectory(built);
            Directory.CreateDirectory(Path.Combine(Root, "System"));
            foreach (string file in Files)
            {
                File.WriteAllText(Path.Combine(built, file), "new " + file);
                File.WriteAllText(Path.Combine(Root, "System", file), "old " + file);
            }
            foreach (string file in new[] { "Update.exe", "Update.exe.config", "libkernel32ini.so" })
            {
                File.Copy(Path.Combine(Repo, "bin", file), Path.Combine(built, file));
            }
            InstallPbsAnser(Path.Combine(Root, "System"), installedVersion);
            Tool("bash", Path.Combine(Repo, "008_Update/lay-out-patch.sh") + " " + Patch + " " + built + " " + Root, 30);
        }

        /// <summary>An executable named PBSANSER.exe that carries only a file version.</summary>
        private static void InstallPbsAnser(string folder, string version)
        {
            AssemblyBuilder assembly = AppDomain.CurrentDomain.DefineDynamicAssembly(new AssemblyName("PBSANSER"), AssemblyBuilderAccess.Save, folder);
            assembly.SetCustomAttribute(new CustomAttributeBuilder(typeof(AssemblyFileVersionAttribute).GetConstructor(new[] { typeof(string) }), new object[] { version }));
            assembly.DefineVersionInfoResource();
            assembly.DefineDynamicModule("PBSANSER.exe", "PBSANSER.exe");
            assembly.Save("PBSANSER.exe");
        }

        /// <summary>
        /// Starts Update.exe in the patch folder, answers Yes to its question and OK to the message
        /// that follows; gives back that message's text and checks that the program ended.
        /// </summary>
        private static string RunAnsweringYes()
        {
            ProcessStartInfo start = new ProcessStartInfo("mono", "--trace=M:System.Windows.Forms.MessageBox:Show Update.exe");
            start.WorkingDirectory = Patch;
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            start.StandardOutputEncoding = Encoding.UTF8;
            start.EnvironmentVariables.Remove("MONO_IOMAP");
            start.EnvironmentVariables["windir"] = Path.Combine(Patch, "windir");
            List<string> messages = new List<string>();
            Regex shown = new Regex(@"ENTER: System\.Windows\.Forms\.MessageBox:Show .*?\(\[STRING:[^:]*:(.*?)\], \[STRING");
            DateTime deadline = DateTime.Now.AddSeconds(90);
            using (Process update = new Process())
            {
                update.StartInfo = start;
                update.OutputDataReceived += (sender, e) =>
                {
                    Match match = e.Data == null ? Match.Empty : shown.Match(e.Data);
                    if (match.Success)
                    {
                        lock (messages) { messages.Add(match.Groups[1].Value); }
                    }
                };
                try
                {
                    update.Start();
                    update.BeginOutputReadLine();
                    // The question defaults to No: press its Yes ("y") until the next message is up.
                    string question = WaitFor(() => Shown(messages).Length >= 1 ? VisibleWindow(null) : null, deadline, "the start question");
                    WaitFor(() =>
                    {
                        if (Shown(messages).Length >= 2 || update.HasExited) return "";
                        Tool("xdotool", "key --window " + question + " y", 10);
                        return null;
                    }, deadline, "the message after Yes");
                    if (update.HasExited) update.WaitForExit();
                    string[] seen = Shown(messages);
                    Assert.Equal("パッチを実行します。よろしいですか？", seen[0]);
                    Assert.True(seen.Length == 2, "Update.exe ended without a second message, exit code " + (update.HasExited ? update.ExitCode : 0));
                    string message = seen[1];
                    // The message has one button, OK: Return presses it and the program ends.
                    WaitFor(() =>
                    {
                        if (update.HasExited) return "";
                        string window = VisibleWindow(question);
                        if (window != null) Tool("xdotool", "key --window " + window + " Return", 10);
                        return null;
                    }, deadline, "the end of Update.exe");
                    update.WaitForExit();
                    Assert.Equal(0, update.ExitCode);
                    Assert.Equal(2, Shown(messages).Length);
                    return message;
                }
                finally
                {
                    if (!update.HasExited) update.Kill();
                }
            }
        }

        private static string[] Shown(List<string> messages)
        {
            lock (messages) { return messages.ToArray(); }
        }

        /// <summary>A shown window with Update's title, other than the one given.</summary>
        private static string VisibleWindow(string other)
        {
            foreach (string id in Tool("xdotool", "search --onlyvisible --name \"" + Title + "\"", 10).Split('\n'))
            {
                if (id.Trim() != "" && id.Trim() != other) return id.Trim();
            }
            return null;
        }

        /// <summary>Asks every half second until the answer is not null or the deadline passes.</summary>
        private static string WaitFor(Func<string> poll, DateTime deadline, string what)
        {
            while (true)
            {
                string answer = poll();
                if (answer != null) return answer;
                if (DateTime.Now > deadline) throw new TimeoutException("Waited in vain for " + what);
                System.Threading.Thread.Sleep(500);
            }
        }

        /// <summary>Runs a tool, waiting at most the given seconds; gives back what it printed.</summary>
        private static string Tool(string file, string arguments, int seconds)
        {
            ProcessStartInfo start = new ProcessStartInfo(file, arguments);
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            start.RedirectStandardError = true;
            using (Process tool = Process.Start(start))
            {
                System.Threading.Tasks.Task<string> output = tool.StandardOutput.ReadToEndAsync();
                tool.StandardError.ReadToEndAsync();
                if (!tool.WaitForExit(seconds * 1000))
                {
                    tool.Kill();
                    throw new TimeoutException(file + " " + arguments);
                }
                return output.Result;
            }
        }
    }
}
