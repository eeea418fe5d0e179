using System;
using System.IO;
using UnityEngine;
using Xunit;
public class FlashcardsDebugScratch
{
    [Fact]
    public void Debug()
    {
        Commands commands = Harness.Start();
        string trace = "";
        foreach (string line in File.ReadAllLines("/tmp/fcdbg/script.txt"))
        {
            commands.Execute(line);
            GameObject c = Commands.Find("BriefReview/Card2");
            trace += line + " -> " + (c == null ? "none" : c.GetComponent<BoxCollider2D>().enabled + " t=" + Time.time) + "\n";
        }
        File.WriteAllText("/tmp/fcdbg/out.txt", Harness.Output + "\n=====\n" + trace);
    }
}
