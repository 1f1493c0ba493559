/*
 * Checks that each Loger channel reads its own section of log.txt under streaming assets for its
 * level and console setting. Debug lines below the level are dropped, Info goes to standard
 * output, and Warn and Error go to standard error, each prefixed with [channel:level]. Console
 * output goes to string writers and is restored in finally, so a throwing call cannot leave it
 * captured.
 */
using System;
using System.IO;
using Game.Core;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class LogTests
    {
        [Fact]
        public void ChannelsFollowTheirOwnSectionOfLogTxt()
        {
            TestGame.Write(Application.streamingAssetsPath, "log.txt",
                "[Odd]\nlevel=Verbose\n[Loud]\nconsole=true\nlevel=info\n[Quiet]\nconsole=false\nlevel=Debug\n");
            var output = new StringWriter();
            var errors = new StringWriter();
            TextWriter stdout = Console.Out, stderr = Console.Error;
            Console.SetOut(output);
            Console.SetError(errors);
            try
            {
                var odd = new Loger("Odd");
                odd.Debug("dropped");
                odd.Info("odd");
                var loud = new Loger("Loud");
                var quiet = new Loger("Quiet");
                loud.Debug("dropped");
                loud.Info("info {0}", 1);
                loud.Warn("warn {0}", 2);
                loud.Error("error");
                quiet.Error("silent");
            }
            finally
            {
                Console.SetOut(stdout);
                Console.SetError(stderr);
            }
            Assert.DoesNotContain("dropped", output.ToString());
            Assert.Contains("[Odd:Info]odd", output.ToString());
            Assert.EndsWith("[Loud:Info]info 1" + Environment.NewLine, output.ToString());
            // This exact match also shows that Quiet, with console=false, writes nothing even for
            // Error.
            Assert.Equal("[Loud:Warn]warn 2" + Environment.NewLine + "[Loud:Error]error" + Environment.NewLine, errors.ToString());
        }
    }
}
