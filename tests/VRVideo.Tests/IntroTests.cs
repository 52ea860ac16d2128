/*
 * Checks the startup path and request signing: the logo scene waits four seconds before MainScene,
 * the intro movie opens the logo scene, each VR model script switches on VR mode on its viewer,
 * and buildSign hashes sorted fields with the secret.
 */
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;
using UnityStandIn;
using Xunit;
using static Host;

public class IntroTests : HostTest
{
    [Fact]
    public void LogoSceneOpensMainSceneAfterFourSeconds()
    {
        Engine.Load(Obj("Logo", null, typeof(LogoScene)));
        // 3.9 s stays just under the four-second wait, so no scene is requested yet; the next 0.2
        // s crosses it.
        Run(3.9f);
        Assert.Equal("", Scene);
        Run(0.2f);
        Assert.Equal("MainScene", Scene);
    }

    [Fact]
    public void CgMovieOpensTheLogoScene()
    {
        Engine.Load(Obj("Cg", null, typeof(LOGOVideo)));
        Run(0.1f);
        Assert.Equal("LOGOScrene", Scene);
    }

    [Fact]
    public void EveryVrModelScriptTurnsVrModeOn()
    {
        var scripts = new[] { typeof(MainVRModel), typeof(FullSceneVRModel), typeof(TVSceneVRModel), typeof(TwoDSceneVRModel) };
        var viewers = scripts.Select(s => Obj(s.Name, null, typeof(GvrViewer), s)).ToArray();
        Engine.Load(viewers);
        Run(0.1f);
        Assert.All(viewers, v => Assert.True(v.GetComponent<GvrViewer>().VRModeEnabled));
    }

    [Fact]
    public void SignIsTheMd5OfTheSortedFieldsAndTheSecretWithoutTheSignField()
    {
        var fields = new SortedDictionary<string, string> { { "pageSize", "10" }, { "childColumnId", "c1" }, { "sign", "old" }, { "pageNum", "1" } };
        // The expected input is the sorted pairs without sign, joined by &, then &key= and the
        // secret, hashed and written as lowercase hex.
        string expected = string.Concat(MD5.HashData(Encoding.UTF8.GetBytes("childColumnId=c1&pageNum=1&pageSize=10&key=s3cret")).Select(b => b.ToString("x2")));
        Assert.Equal(expected, SignUtil.buildSign(fields, "s3cret"));
    }
}
