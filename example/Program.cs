// The host's part for the first scene, as Unity would run it: an object with DownloadColumnJson,
// then frames until the scene asks for the next one. Prints each column's Recommand count and the
// scene requested. Run it through run.sh, which starts the content service replacement.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandIn;

static class Program
{
    static int Main()
    {
        new GameObject("DownloadColumnJson").AddComponent<DownloadColumnJson>();
        var console = Console.Out;
        Console.SetOut(TextWriter.Null);  // the scripts log every answer they read
        bool opened = Engine.RunUntil(() => SceneManager.GetActiveScene().name != string.Empty, 60f);
        Console.SetOut(console);
        foreach (var column in Data.Instance.VideoTypeDic)
            if (column.Value.ContainsKey(column.Key + ".Recommand"))
                Console.WriteLine(column.Key + " Recommand: " + column.Value[column.Key + ".Recommand"].videoInfo.Count);
        Console.WriteLine("scene requested: " + (opened ? SceneManager.GetActiveScene().name : "none"));
        foreach (var error in Engine.Errors) Console.Error.WriteLine(error.Message);
        return opened && Engine.Errors.Count == 0 ? 0 : 1;
    }
}
